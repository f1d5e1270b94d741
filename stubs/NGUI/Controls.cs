// Stands in for NGUI's controls: UIButton, UIToggle, UISlider, UIScrollBar, UIInput, UIPopupList. They keep their
// values and run their EventDelegate lists as NGUI does; clicks reach them through UICamera.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This stub only enables the button and runs onClick; it tweens no hover, pressed or disabled
/// colors, unlike NGUI's UIButton through UIButtonColor.
/// </summary>
public class UIButton : MonoBehaviour
{
    public static UIButton current;

    bool mEnabled = true;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    // A disabled button (or one whose collider is off) gets no events.
    public bool isEnabled
    {
        get
        {
            Collider c = GetComponent<Collider>();
            return enabled && mEnabled && (c == null || c.enabled);
        }
        set
        {
            mEnabled = value;
            Collider c = GetComponent<Collider>();
            if (c != null)
            {
                c.enabled = value;
            }
        }
    }

    void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }
}

/// <summary>
/// This stub keeps only the on/off state; unlike NGUI's toggle, it fades no activeSprite and plays
/// no activeAnimation.
/// </summary>
public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> sActive = new List<UIToggle>();
    public static UIToggle current;

    // Toggles of the same non-zero group are exclusive.
    public int group;
    public bool startsActive;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive = true;
    bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted)
            {
                startsActive = value;
            }
            else if (group == 0 || value || optionCanBeNone)
            {
                Set(value, true);
            }
        }
    }

    // Sets the value, running onChange only when notify is true.
    public void SetValue(bool state, bool notify)
    {
        if (!mStarted)
        {
            startsActive = state;
        }
        else
        {
            Set(state, notify);
        }
    }

    void OnEnable() { sActive.Add(this); }
    void OnDisable() { sActive.Remove(this); }

    void Start()
    {
        if (!mStarted)
        {
            mIsActive = !startsActive;
            mStarted = true;
            Set(startsActive, true);
        }
    }

    void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }

    void Set(bool state, bool notify)
    {
        if (mIsActive == state)
        {
            return;
        }
        if (state && group != 0)
        {
            foreach (UIToggle t in sActive.ToArray())
            {
                if (t != this && t.group == group)
                {
                    t.SetValue(false, true);
                }
            }
        }
        mIsActive = state;
        if (notify)
        {
            UIToggle previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}

// Shows the activate objects while the toggle on its object is on, hides them when it is off.
public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();

    void Awake()
    {
        EventDelegate.Add(GetComponent<UIToggle>().onChange, Toggle);
    }

    public void Toggle()
    {
        bool on = UIToggle.current.value;
        foreach (GameObject go in activate)
        {
            NGUITools.SetActive(go, on);
        }
    }
}

public class UISlider : MonoBehaviour
{
    public static UISlider current;

    float mValue = 1f;
    // With 2 or more steps the value snaps to them.
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (numberOfSteps > 1)
            {
                v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
            }
            if (v == mValue)
            {
                return;
            }
            mValue = v;
            UISlider previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }

    // A drag moves the thumb by its share of the slider's width (its widget's, else 100 pixels).
    void OnDrag(Vector2 delta)
    {
        UIWidget w = GetComponent<UIWidget>();
        // This stub shifts the value by delta.x whatever the fill direction; NGUI sets the value
        // from where the touch lies on the bar.
        value += delta.x / (w != null ? w.width : 100f);
    }
}

/// <summary>
/// This stub adds nothing to the slider, so it has no barSize as NGUI's scroll bar has.
/// </summary>
public class UIScrollBar : UISlider
{
}

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    string mValue = "";
    public UILabel label;
    public int characterLimit;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public bool isSelected { get { return UICamera.selectedObject == gameObject; } }

    void Awake() { if (label == null) label = GetComponentInChildren<UILabel>(); }

    // The label shows the value; a change runs onChange.
    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit)
            {
                v = v.Substring(0, characterLimit);
            }
            if (v == mValue)
            {
                return;
            }
            mValue = v;
            if (label != null)
            {
                label.text = v;
            }
            UIInput previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }

    public void Submit()
    {
        UIInput previous = current;
        current = this;
        EventDelegate.Execute(onSubmit);
        current = previous;
    }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    string mSelected;
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    // Setting a selection runs onChange with current set, as NGUI does.
    public string value
    {
        get { return mSelected; }
        set
        {
            mSelected = value;
            if (value == null)
            {
                return;
            }
            UIPopupList previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }

    void Start()
    {
        if (string.IsNullOrEmpty(mSelected) && items.Count > 0)
        {
            value = items[0];
        }
    }
}
