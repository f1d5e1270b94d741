/*
 * Unity component that only holds a serialized UILableSprite reference.
 */
using UnityEngine;

public class ShopGoldNotice : MonoBehaviour
{
    [SerializeField]
    private UILableSprite LableSprite;

}
