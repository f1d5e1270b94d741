/*
 * Both button handlers are empty, so clicks on them do nothing.
 */
using UnityEngine;

public class SecondBorderEventControl : MonoBehaviour
{
    public void OnCkickButtonBuyAction()
    {

    }
    public void OnCkickButtonEquipAction()
    {

    }
}
