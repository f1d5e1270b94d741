/*
 * All three button handlers are empty, so their clicks have no effect.
 */
using UnityEngine;

public class TaskBorderEventControl : MonoBehaviour 
{
    public void OnCkickButtonChatAction()
    {

    }

    public void OnCkickButtonTaskAction()
    {

    }

    public void OnCkickButtonChallengeAction()
    {

    }
}
