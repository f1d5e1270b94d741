/*
 * Fades the alpha of this object's UISprite by building a one-off animation clip at runtime, and
 * tracks a fade phase. An animation event at the end of the clip calls OnFadeFinish, which moves
 * the phase on. FadeToCenter sets the phase before it starts the clip, so the callback can tell
 * which direction just finished.
 */
using UnityEngine;

public class PropertyControl : MonoBehaviour
{
    [SerializeField]
    private Transform mParentWidget;


    public enum DialogPhase
    {
        None,
        FadeIn,
        FadeOut,
        Showing,
    }

    private DialogPhase mPhase;

    private Transform mTrans;

    private void Awake()
    {
        mTrans = transform;
    }


    private void FixedUpdate()
    {
        if (mParentWidget != null)
        {
             Vector3 pos = NGUIMath.SpringLerp(mTrans.position, mParentWidget.position, 5f, Time.deltaTime);
        }

    }

    public void UpdateData(TankBaseInfo tankInfo)
    {
    }

    public void UpdateData(game_common.net_msg.TankData tankInfo, BaseObject obj)
    {
    }

    /// <summary>
    /// A fade-in runs alpha from 0.1 to 1.0 over 0.5 seconds, and a fade-out runs the same range in
    /// reverse.
    /// </summary>
    public void FadeToCenter(bool inFade)
    {
        if (inFade)
        {
            mPhase = DialogPhase.FadeIn;
            FadeColor(0.1f, 1.0f, 0.5f);
        }
        else
        {
            mPhase = DialogPhase.FadeOut;
            FadeColor(1.0f, 0.1f, 0.5f);
        }
    }

    protected void FadeColor(float from, float to, float time)
    {
        // The sprite is enabled first so a hidden sprite becomes visible while its alpha animates.
        UISprite frontBg = GetComponent<UISprite>();
        if (frontBg != null)
        {
            frontBg.enabled = true;
        }

        AnimationClip clip = new AnimationClip();

        clip.ClearCurves();
        float delta = time;
        AnimationCurve curve = AnimationCurve.EaseInOut(0, from, time, to);

        // The empty path targets this GameObject itself, and the curve drives the alpha channel of
        // the UISprite's mColor field.
        clip.SetCurve(string.Empty, typeof(UISprite), "mColor.a", curve);
        AnimationEvent animEvent = new AnimationEvent();
        animEvent.functionName = "OnFadeFinish";
        // The event time equals the curve length, so OnFadeFinish fires just as the fade ends.
        animEvent.time = delta;
        clip.AddEvent(animEvent);

        Animation anim = mTrans.GetComponent<Animation>();
        if (animation == null)
        {
            anim = gameObject.AddComponent<Animation>();
        }

        anim.AddClip(clip, "FadeColorAnimation");
        mTrans.GetComponent<Animation>().Play("FadeColorAnimation");
    }



    /// <summary>
    /// A finished fade-in means the dialog is now showing; any other phase, fade-out included,
    /// returns it to None.
    /// </summary>
    public void OnFadeFinish()
    {
        if (mPhase == DialogPhase.FadeIn)
        {
                mPhase = DialogPhase.Showing;
        }
        else
        {
            mPhase = DialogPhase.None;
        }
    }



}
