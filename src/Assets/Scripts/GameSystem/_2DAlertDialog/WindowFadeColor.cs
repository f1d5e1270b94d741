/*
 * Fades a UISprite's alpha by building a legacy AnimationClip at runtime and playing it on an
 * Animation component. FadeToCenter picks the direction and records the phase. An animation event
 * at the clip's end calls OnFadeFinish, which sets the phase to Showing after a fade-in and to
 * None otherwise.
 */
using UnityEngine;

public class WindowFadeColor : MonoBehaviour {


    public enum DialogPhase
    {
        None,
        FadeIn,
        FadeOut,
        Showing
    }


    private UISprite mSprite;
    private  Transform mTrans;
    private  DialogPhase mPhase;

	// Use this for initialization
	void Awake () {
        mSprite = GetComponent<UISprite>();
        if (mSprite == null)
        {
            mSprite=  gameObject.AddComponent<UISprite>();
        }
        mTrans = transform;

        
	}

    public void FadeToCenter(bool inFade)
    {
        if (inFade)
        {
            mPhase = DialogPhase.FadeIn;
            // Alpha runs from 0.1 to 1 over 0.5 s; the fade-out runs in reverse, so alpha never
            // reaches 0 here.
            FadeColor(0.1f, 1, 0.5f);
        }
        else
        {
            mPhase = DialogPhase.FadeOut;
            FadeColor(1, 0.1f, 0.5f);
        }
    }

    protected void FadeColor(float from,float to,float time)
    {
        UISprite sprite = GetComponent<UISprite>();

        if (sprite != null)
        {
            // The sprite is re-enabled so that a fade on a hidden sprite can be seen.
            sprite.enabled = true;
        }
        AnimationClip clip = new AnimationClip();
        clip.ClearCurves();
        float time2 = time;
        // EaseInOut gives a smooth start and end instead of a linear change.
        AnimationCurve curve = AnimationCurve.EaseInOut(0, from, time, to);
        // The curve drives the sprite's mColor alpha field directly through the legacy animation
        // system.
        clip.SetCurve(string.Empty, typeof(UISprite),
            "mColor.a", curve);
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = "OnFadeFinish";
        // The event sits at the clip's end, so OnFadeFinish runs once the fade completes.
        evt.time = time2;
        clip.AddEvent(evt);
        Animation anima = mTrans.GetComponent<Animation>();
        if (animation == null)
        {
            anima = gameObject.AddComponent<Animation>();
        }
        anima.AddClip(clip, "FadeColorAnimation");
        mTrans.GetComponent<Animation>().Play("FadeColorAnimation");
        
    }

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
