// Stands in for OzNet's OzTouchInput: touch events for the battle HUD editor. The device's touches are not read
// here: the host feeds them in through the Feed* methods, which raise the events.
using System;
using UnityEngine;

public class OzTouchInput : MonoBehaviour
{
    public static event Action<Vector2> touchInputDownEvent;
    public static event Action<Vector2> touchInputMoveEvent;
    public static event Action<Vector2> touchInputUpEvent;
    public static event Action<Vector2> touchInputCancelEvent;
    public static event Action<float> touchInputPinchEvent;

    public static OzTouchInput Instance
    {
        get { return OzSingleton.GetSingleTon<OzTouchInput>(); }
    }

    // The real library starts reading the device's touches here; the host's touches arrive through Feed*.
    public void Init()
    {
    }

    public static void FeedDown(Vector2 pos)
    {
        touchInputDownEvent?.Invoke(pos);
    }

    public static void FeedMove(Vector2 pos)
    {
        touchInputMoveEvent?.Invoke(pos);
    }

    public static void FeedUp(Vector2 pos)
    {
        touchInputUpEvent?.Invoke(pos);
    }

    public static void FeedCancel(Vector2 pos)
    {
        touchInputCancelEvent?.Invoke(pos);
    }

    public static void FeedPinch(float delta)
    {
        touchInputPinchEvent?.Invoke(delta);
    }
}
