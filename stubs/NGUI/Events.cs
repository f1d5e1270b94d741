// Stands in for NGUI's event system: UICamera (events handed in by the host and tests: Click, Press, Drag,
// Submit, Select, Type, Key, Hover, Tooltip), UIEventListener and EventDelegate.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;
    // As the inspector keeps it (prefab views): a method of the target, called by name.
    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;

    public EventDelegate(Callback call) { mCallback = call; }

    public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

    public bool Execute()
    {
        if (mCallback == null)
        {
            if (mTarget == null)
            {
                return false;
            }
            // This stub only finds parameterless methods by name; NGUI's EventDelegate can also
            // pass stored parameters.
            mTarget.GetType().GetMethod(mMethodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, System.Type.EmptyTypes, null).Invoke(mTarget, null);
            return true;
        }
        mCallback();
        return true;
    }

    // Runs each delegate in order; a callback may change the list meanwhile.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        // This stub has no oneShot delegates: each stays in the list after running, while NGUI
        // removes those marked oneShot.
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
            }
        }
    }

    // Adds the callback unless the list already holds it.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate d in list)
        {
            if (d != null && d.mCallback == callback)
            {
                return d;
            }
        }
        EventDelegate ed = new EventDelegate(callback);
        list.Add(ed);
        return ed;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        int i = list.FindIndex(d => d != null && d.mCallback == callback);
        if (i < 0)
        {
            return false;
        }
        list.RemoveAt(i);
        return true;
    }
}

// Receives NGUI's messages for its object and hands them to the delegates.
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    /// <summary>
    /// This stub forwards only click, press and drag; NGUI's listener also has onHover, onSelect,
    /// onSubmit, onDoubleClick, onKey and more.
    /// </summary>
    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener l = go.GetComponent<UIEventListener>();
        return l != null ? l : go.AddComponent<UIEventListener>();
    }
}

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject current;
        public GameObject pressed;
        public Vector2 delta;
        public Vector2 totalDelta;
        public bool dragStarted;
    }

    public delegate void OnScreenResize();

    public static OnScreenResize onScreenResize;
    public static readonly List<UICamera> list = new List<UICamera>();
    public static UICamera current;
    public static Camera currentCamera;
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static RaycastHit lastHit;
    public static Vector2 lastTouchPosition;
    public static GameObject hoveredObject;
    public static bool isDragging;

    static GameObject mSelected;
    static GameObject mLastClicked;
    static float mLastClickTime = -10f;
    static int mLastWidth;
    static int mLastHeight;

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    public static Camera mainCamera { get { return list.Count > 0 ? list[0].cachedCamera : null; } }

    // Selecting an object sends OnSelect(false) to the previous one and OnSelect(true) to it.
    public static GameObject selectedObject
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value)
            {
                return;
            }
            GameObject old = mSelected;
            mSelected = value;
            Notify(old, "OnSelect", false);
            Notify(value, "OnSelect", true);
        }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    /// <summary>
    /// This stub reads no mouse, touch or keyboard and casts no rays, unlike NGUI's UICamera.
    /// Events arrive only through the static calls below.
    /// </summary>
    void Update()
    {
        if (list.Count == 0 || list[0] != this)
        {
            return;
        }
        current = this;
        currentCamera = cachedCamera;
        if (Screen.width != mLastWidth || Screen.height != mLastHeight)
        {
            mLastWidth = Screen.width;
            mLastHeight = Screen.height;
            if (onScreenResize != null)
            {
                onScreenResize();
            }
        }
    }

    // Sends an event message to every script on an active object.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    // NGUI gives no events to inactive objects, disabled colliders or disabled buttons.
    public static bool CanReceive(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return false;
        }
        UIButton b = go.GetComponent<UIButton>();
        Collider c = go.GetComponent<Collider>();
        return (b == null || b.isEnabled) && (c == null || c.enabled);
    }

    static void Begin(GameObject go)
    {
        current = list.Count > 0 ? list[0] : null;
        currentCamera = current != null ? current.cachedCamera : null;
        currentTouch.current = go;
        hoveredObject = go;
        // This stub fakes the hit at the object's position; NGUI fills lastHit from a real
        // raycast.
        lastHit = new RaycastHit { point = go.transform.position, collider = go.GetComponent<Collider>() };
    }

    // A press selects the object and sends OnPress(true); the release sends OnPress(false), then OnDragEnd
    // after a drag, or OnClick (and OnDoubleClick) when released on the pressed object.
    public static void Press(GameObject go, bool pressed)
    {
        if (pressed)
        {
            if (!CanReceive(go))
            {
                return;
            }
            Begin(go);
            currentTouch.pressed = go;
            currentTouch.dragStarted = false;
            currentTouch.totalDelta = Vector2.zero;
            selectedObject = go;
            Notify(go, "OnPress", true);
            return;
        }
        GameObject p = currentTouch.pressed;
        if (p == null)
        {
            return;
        }
        Begin(go != null ? go : p);
        currentTouch.pressed = null;
        Notify(p, "OnPress", false);
        if (currentTouch.dragStarted)
        {
            currentTouch.dragStarted = false;
            Notify(p, "OnDragEnd", null);
        }
        else if (p == go && CanReceive(go))
        {
            Notify(go, "OnClick", null);
            if (mLastClicked == go && Time.realtimeSinceStartup - mLastClickTime < 0.25f)
            {
                Notify(go, "OnDoubleClick", null);
            }
            mLastClicked = go;
            mLastClickTime = Time.realtimeSinceStartup;
        }
    }

    public static void Click(GameObject go)
    {
        if (CanReceive(go))
        {
            Press(go, true);
            Press(go, false);
        }
    }

    // Drags the pressed object; an object not pressed yet gets a whole gesture (press, drag, release).
    public static void Drag(GameObject go, Vector2 delta)
    {
        if (!CanReceive(go))
        {
            return;
        }
        bool gesture = currentTouch.pressed != go;
        if (gesture)
        {
            Press(go, true);
        }
        Begin(go);
        currentTouch.delta = delta;
        currentTouch.totalDelta += delta;
        lastTouchPosition += delta;
        // This stub has no drag threshold, so the first delta starts the drag; NGUI waits until
        // movement passes its drag threshold.
        if (!currentTouch.dragStarted)
        {
            currentTouch.dragStarted = true;
            Notify(go, "OnDragStart", null);
        }
        isDragging = true;
        Notify(go, "OnDrag", delta);
        isDragging = false;
        if (gesture)
        {
            Press(go, false);
        }
    }

    public static void Select(GameObject go, bool selected)
    {
        if (selected)
        {
            if (CanReceive(go))
            {
                selectedObject = go;
            }
        }
        else if (mSelected == go)
        {
            selectedObject = null;
        }
    }

    // An input runs its onSubmit; the object gets OnSubmit.
    public static void Submit(GameObject go)
    {
        if (!CanReceive(go))
        {
            return;
        }
        Begin(go);
        UIInput input = go.GetComponent<UIInput>();
        if (input != null)
        {
            input.Submit();
        }
        Notify(go, "OnSubmit", null);
    }

    // Types into an input (value set, onChange, then submit), or picks an item of a popup list.
    public static void Type(GameObject go, string text)
    {
        if (!CanReceive(go))
        {
            return;
        }
        UIInput input = go.GetComponent<UIInput>();
        if (input != null)
        {
            selectedObject = go;
            input.value = text;
            Submit(go);
            return;
        }
        UIPopupList popup = go.GetComponent<UIPopupList>();
        if (popup != null)
        {
            Begin(go);
            popup.value = text;
        }
    }

    // Sends OnKey to the selected object; Return submits it.
    public static void Key(KeyCode key)
    {
        GameObject go = mSelected;
        if (!CanReceive(go))
        {
            return;
        }
        Begin(go);
        Notify(go, "OnKey", key);
        if (key == KeyCode.Return)
        {
            Submit(go);
        }
    }

    public static void Hover(GameObject go, bool over)
    {
        if (CanReceive(go))
        {
            Begin(go);
            hoveredObject = over ? go : null;
            Notify(go, "OnHover", over);
        }
    }

    public static void Tooltip(GameObject go, bool show)
    {
        if (CanReceive(go))
        {
            Notify(go, "OnTooltip", show);
        }
    }
}
