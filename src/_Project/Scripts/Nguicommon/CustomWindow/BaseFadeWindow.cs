/*
 * Animates a window in or out with a 0.2-second AnimationClip built at runtime, which eases the
 * transform's local position and scale between two computed endpoints. WindowFadeIn and
 * WindowFadeOut set the phase and measure the parent area, from its UIWidget size or, without one,
 * from the bounds of its widgets. They then pick start and end vectors by fade type and call
 * FadeAniamtion. The clip fires OnFadeFinish at its end, which moves the phase from FadeIn to
 * Showing or from FadeOut to None. Awake must run before any fade because the fade methods use the
 * cached transform and game object. Nothing in this class assigns mFadeType or mWindwoSize, so a
 * derived class must set them before fading.
 */
using UnityEngine;

public class BaseFadeWindow : MonoBehaviour
{
    public enum DialogPhase
    {
        None,
        FadeIn,
        FadeOut,
        Showing,
        /// <summary>
        /// These names share None's value, so a check against Idle or Hidden is the same as a check
        /// against None.
        /// </summary>
        Idle = None, Hidden = None, Hidded = None, // 淡出后的状态
    }

    protected DialogPhase mPhase = DialogPhase.None;

    public DialogPhase Phase { get { return mPhase; } set { mPhase = value; } }

    protected Transform mTrans;

    protected GameObject mGameObj;

    protected DialogFadeType mFadeType;

    /// <summary>
    /// Write-only; the resting position for FromCenter and default fade-ins, and the start point of
    /// a FromCenter fade-out.
    /// </summary>
    public Vector3 Position
    {
        set { vPostion = value; }
    }

    /// <summary>
    /// Window width and height, used to place sliding windows just outside or flush with the
    /// parent's edge.
    /// </summary>
    protected Vector2 mWindwoSize;

    protected Vector3 vPostion;

    /// <summary>
    /// On fade-in this is added to the start point and OffsetTo to the resting point.
    /// </summary>
    protected Vector3 vOffsetFrom;
    public Vector3 OffsetFrom { get { return vOffsetFrom; } set { vOffsetFrom = value; } }

    protected Vector3 vOffsetTo;
    public Vector3 OffsetTo { get { return vOffsetTo; } set { vOffsetTo = value; } }

    protected Vector3 vMoveFrom;
    protected Vector3 vMoveTo;

    protected Vector3 vScaleFrom;
    protected Vector3 vScaleTo;


    public void Awake()
    {
        mTrans = transform;
        mGameObj = gameObject;
        // Default scale endpoints; every fade-in branch overwrites them.
        vScaleFrom = Vector3.zero;
        vScaleTo = Vector3.one;
    }

    public virtual void WindowFadeIn()
    {
        // The hook runs before the phase and endpoints are set, so an override can prepare content
        // before the animation starts.
        OnFadeIn();
        mPhase = DialogPhase.FadeIn;
        Vector2 cameraSize = Vector2.zero;
        UIWidget widget = mTrans.parent.GetComponent<UIWidget>();
        // Parent size: the UIWidget's width and height if the parent has one, else the bounds of
        // the parent's widgets; the Vector3 is narrowed to Vector2. The parent must exist, or this
        // line throws.
        cameraSize = (widget == null ? NGUIMath.CalculateRelativeWidgetBounds(mTrans.parent).size : new Vector3(widget.width, widget.height));

        switch (mFadeType)
        {
            case DialogFadeType.FromCenter:
                // Grows from scale zero at the parent's origin (plus OffsetFrom) to full size at
                // the set position (plus OffsetTo).
                vMoveFrom = Vector3.zero + vOffsetFrom;
                vMoveTo = vPostion + vOffsetTo;
                vScaleFrom = Vector3.zero;
                vScaleTo = Vector3.one;
                break;
            case DialogFadeType.FromRight:
                // Example with parent width 1280 and window width 400: start x = 640 + 200 = 840,
                // so the window's left edge sits on the parent's right edge; end x = 640 - 200 =
                // 440, so its right edge is flush with that edge. Both assume the parent's origin
                // is its centre.
                vMoveFrom = new Vector3((cameraSize.x * 0.5f + mWindwoSize.x * 0.5f) + vOffsetFrom.x, vOffsetFrom.y, 0.0f);
                vMoveTo = new Vector3((cameraSize.x * 0.5f - mWindwoSize.x * 0.5f) + vOffsetTo.x, vOffsetTo.y, 0.0f);
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.one;
                break;
            case DialogFadeType.FromLeft:
                vMoveFrom = new Vector3((-cameraSize.x * 0.5f - mWindwoSize.x * 0.5f) + vOffsetFrom.x, vOffsetFrom.y, 0.0f);
                vMoveTo = new Vector3((-cameraSize.x * 0.5f + mWindwoSize.x * 0.5f) + vOffsetTo.x, vOffsetTo.y, 0.0f);
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.one;
                break;
            case DialogFadeType.FromUp:
                vMoveFrom = new Vector3(vOffsetFrom.x, (cameraSize.y * 0.5f + mWindwoSize.y * 0.5f) + vOffsetFrom.y, 0.0f);
                vMoveTo = new Vector3(vOffsetTo.x, (cameraSize.y * 0.5f - mWindwoSize.y * 0.5f) + vOffsetTo.y, 0.0f);
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.one;
                break;
            case DialogFadeType.FromDown:
                vMoveFrom = new Vector3(vOffsetFrom.x, (-cameraSize.y * 0.5f - mWindwoSize.y * 0.5f) + vOffsetFrom.y, 0.0f);
                vMoveTo = new Vector3(vOffsetTo.x, (-cameraSize.y * 0.5f + mWindwoSize.y * 0.5f) + vOffsetTo.y, 0.0f);
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.one;
                break;
            default:
                // Other fade types stay at the set position at full scale and move only by the two
                // offsets.
                vMoveFrom = vPostion + vOffsetFrom;
                vMoveTo = vPostion + vOffsetTo;
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.one;
                break;
        }
        FadeAniamtion();
    }

    public virtual void WindowFadeOut()
    {
        // Before Awake there is no transform to animate, so the phase drops straight to None and
        // no clip plays; OnFadeFinish is not called for this fade-out.
        if(mTrans == null)
        {
            mPhase = DialogPhase.None;
            return;
        }
        mPhase = DialogPhase.FadeOut;

        Vector2 cameraSize = Vector2.zero;
        UIWidget widget = mTrans.parent.GetComponent<UIWidget>();
        cameraSize = (widget == null ? NGUIMath.CalculateRelativeWidgetBounds(mTrans.parent).size : new Vector3(widget.width, widget.height));
        switch (mFadeType)
        {
            case DialogFadeType.FromCenter:
                // Shrinks to zero while moving back to the parent's origin; offsets are not used.
                vMoveFrom = vPostion;
                vMoveTo = Vector3.zero;
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.zero;
                break;
            case DialogFadeType.FromRight:
                // The side cases swap the fade-in endpoints, so the window slides back out the way
                // it came.
                vMoveTo = new Vector3((cameraSize.x * 0.5f + mWindwoSize.x * 0.5f) + vOffsetFrom.x, vOffsetFrom.y, 0.0f);
                vMoveFrom = new Vector3((cameraSize.x * 0.5f - mWindwoSize.x * 0.5f) + vOffsetTo.x, vOffsetTo.y, 0.0f);
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.one;
                break;
            case DialogFadeType.FromLeft:
                vMoveTo = new Vector3((-cameraSize.x * 0.5f - mWindwoSize.x * 0.5f) + vOffsetFrom.x, vOffsetFrom.y, 0.0f);
                vMoveFrom = new Vector3((-cameraSize.x * 0.5f + mWindwoSize.x * 0.5f) + vOffsetTo.x, vOffsetTo.y, 0.0f);
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.one;
                break;
            case DialogFadeType.FromUp:
                vMoveTo = new Vector3(vOffsetFrom.x, (cameraSize.y * 0.5f + mWindwoSize.y * 0.5f) + vOffsetFrom.y, 0.0f);
                vMoveFrom = new Vector3(vOffsetTo.x, (cameraSize.y * 0.5f - mWindwoSize.y * 0.5f) + vOffsetTo.y, 0.0f);
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.one;
                break;
            case DialogFadeType.FromDown:
                vMoveTo = new Vector3(vOffsetTo.x, (-cameraSize.y * 0.5f - mWindwoSize.y * 0.5f) + vOffsetTo.y, 0.0f);
                vMoveFrom = new Vector3(vOffsetFrom.x, (-cameraSize.y * 0.5f + mWindwoSize.y * 0.5f) + vOffsetFrom.y, 0.0f);
                vScaleFrom = Vector3.one;
                vScaleTo = Vector3.one;
                break;
            // The endpoints are left as the last fade set them, so after a default fade-in the
            // same move replays.
            default:
                break;
        }
        FadeAniamtion();
    }

    protected void FadeAniamtion()
    {
        // Curves animate only local x and y position and x, y and z scale; z position is left
        // alone. The empty path targets this object's own transform.
        AnimationClip clip = new AnimationClip();
        clip.ClearCurves();

        // The finish event is timed by scaleRate, so if poseRate were made longer, OnFadeFinish
        // would fire before the move ended.
        float scaleRate = 0.2f;
        float poseRate = 0.2f;
        AnimationCurve curveX = AnimationCurve.EaseInOut(0f, vMoveFrom.x, poseRate, vMoveTo.x);
        AnimationCurve curveY = AnimationCurve.EaseInOut(0f, vMoveFrom.y, poseRate, vMoveTo.y);
        AnimationCurve curveSX = AnimationCurve.EaseInOut(0f, vScaleFrom.x, scaleRate, vScaleTo.x);
        AnimationCurve curveSY = AnimationCurve.EaseInOut(0f, vScaleFrom.y, scaleRate, vScaleTo.y);
        AnimationCurve curveSZ = AnimationCurve.EaseInOut(0f, vScaleFrom.z, scaleRate, vScaleTo.z);

        clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
        clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
        clip.SetCurve(string.Empty, typeof(Transform), "localScale.x", curveSX);
        clip.SetCurve(string.Empty, typeof(Transform), "localScale.y", curveSY);
        clip.SetCurve(string.Empty, typeof(Transform), "localScale.z", curveSZ);

        // The event calls OnFadeFinish by name on the scripts of this game object, so renaming
        // that method silently breaks the phase change.
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = "OnFadeFinish";
        evt.time = scaleRate;
        clip.AddEvent(evt);

        // Adds an Animation component on first use and reuses it after that; each fade registers
        // its new clip under the same name before playing it.
        Animation anim = mTrans.GetComponent<Animation>();
        if(anim == null)
        {
            anim = mGameObj.AddComponent<Animation>();
        }
        
        anim.AddClip(clip, "FadeWindowAnimation");
        mTrans.GetComponent<Animation>().Play("FadeWindowAnimation");
    }

    public virtual void OnFadeFinish()
    {
        // Once fully shown, child panels are marked dirty so NGUI rebuilds their geometry after
        // the scale and position change. An event arriving in any other phase does nothing.
        if (mPhase == DialogPhase.FadeIn)
        {
            mPhase = DialogPhase.Showing;
            UIPanel[] panels = mTrans.GetComponentsInChildren<UIPanel>();
            foreach (UIPanel panel in panels)
            {
                panel.SetDirty();
            }
        }
        else if (mPhase == DialogPhase.FadeOut)
        {
            mPhase = DialogPhase.None;
        }
    }

    /// <summary>
    /// Empty hook for derived windows, called at the start of WindowFadeIn.
    /// </summary>
    protected virtual void OnFadeIn() { }
}
