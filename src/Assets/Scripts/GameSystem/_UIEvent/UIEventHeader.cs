/*
 * Defines the click callback type and a base component that exposes it as a public multicast
 * field.
 */
using UnityEngine;

public delegate void EventTrigerHander(GameObject go);

public class UIEventHandler : MonoBehaviour
{
//本类事件处理委托
    public EventTrigerHander onClick;

}
