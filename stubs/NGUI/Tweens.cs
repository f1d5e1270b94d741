// Stands in for NGUI's animation parts: UITweener and TweenPosition (value from `from` to `to` over the duration,
// then onFinished), UIPlayTween, UIPlayAnimation (plays the target Animation) and TypewriterEffect.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Once played, each tween steps a factor between 0 and 1 by frame time over its duration, with no
/// easing, and hands it to its subclass; TweenPosition blends from and to. When a Once tween ends,
/// it runs onFinished with current set to itself. UIPlayTween, UIPlayAnimation and TypewriterEffect
/// check their targets in Update and fire their own onFinished the same way.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public static UITweener current;

    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    float mDirection = 1f;
    float mWait;
    bool mStarted;
    // Views carry no from/to values, so a tween moves nothing until code plays it (Play or Begin).
    bool mPlayed;

    void Update()
    {
        if (!mPlayed)
        {
            return;
        }
        float dt = Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mWait = delay;
        }
        if (mWait > 0f)
        {
            mWait -= dt;
            return;
        }
        mFactor += duration > 0f ? mDirection * dt / duration : mDirection;
        if (style == Style.Loop && (mFactor > 1f || mFactor < 0f))
        {
            mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
            mDirection = -mDirection;
        }
        if (style == Style.Once && (mFactor >= 1f || mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            UITweener previous = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = previous;
            return;
        }
        Sample(mFactor, false);
    }

    public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>
    /// NGUI's Play runs one update at once. This one only marks the tween as playing, so its first
    /// step comes in the next frame's Update.
    /// </summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        mPlayed = true;
        enabled = true;
    }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    // Back to the start of the current direction, sampled at once.
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.mPlayed = true;
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    // Moves the object from where it is to pos (local) over the duration.
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

// Plays the tweens of its target (its own object by default) when clicked or told; onFinished once all are done.
public class UIPlayTween : MonoBehaviour
{
    public static UIPlayTween current;

    public GameObject tweenTarget;
    public bool includeChildren;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UITweener[] mTweens;
    bool mPlaying;

    UITweener[] Tweens()
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        return includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
    }

    void OnClick()
    {
        if (enabled)
        {
            Play(true);
        }
    }

    public void Play(bool forward)
    {
        mTweens = Tweens();
        foreach (UITweener tw in mTweens)
        {
            tw.Play(forward);
            tw.ResetToBeginning();
        }
        mPlaying = mTweens.Length > 0;
    }

    // Puts every tween back to its start.
    public void Reset()
    {
        foreach (UITweener tw in Tweens())
        {
            tw.ResetToBeginning();
        }
    }

    void Update()
    {
        if (!mPlaying)
        {
            return;
        }
        foreach (UITweener tw in mTweens)
        {
            if (tw != null && tw.enabled)
            {
                return;
            }
        }
        mPlaying = false;
        UIPlayTween previous = current;
        current = this;
        EventDelegate.Execute(onFinished);
        current = previous;
    }
}

namespace AnimationOrTween
{
    public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
}

// Plays the target Animation (found in its children when not set); onFinished when it stops playing, then hides the
// target's object when it played in the direction disableWhenFinished names.
public class UIPlayAnimation : MonoBehaviour
{
    public static UIPlayAnimation current;

    public Animation target;
    public string clipName;
    public bool resetOnPlay;
    public AnimationOrTween.DisableCondition disableWhenFinished;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mPlaying;
    bool mForward;

    void OnClick()
    {
        if (enabled)
        {
            Play(true);
        }
    }

    public void Play(bool forward) { Play(forward, false); }

    public void Play(bool forward, bool onlyIfDifferent)
    {
        if (target == null)
        {
            target = GetComponentInChildren<Animation>();
        }
        if (target == null || (onlyIfDifferent && mPlaying && mForward == forward))
        {
            return;
        }
        if (resetOnPlay || !target.isPlaying)
        {
            target.Stop();
        }
        bool ok = string.IsNullOrEmpty(clipName) ? target.Play() : target.Play(clipName);
        AnimationState state = ok ? target[string.IsNullOrEmpty(clipName) ? target.clip.name : clipName] : null;
        if (state != null && !forward)
        {
            state.speed = -Mathf.Abs(state.speed);
            state.time = state.length;
        }
        else if (state != null)
        {
            state.speed = Mathf.Abs(state.speed);
        }
        mForward = forward;
        mPlaying = true;
    }

    void Update()
    {
        if (mPlaying && (target == null || !target.isPlaying))
        {
            mPlaying = false;
            UIPlayAnimation previous = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = previous;
            if (target != null && (int)disableWhenFinished == (mForward ? 1 : -1))
            {
                NGUITools.SetActive(target.gameObject, false);
            }
        }
    }
}

// Reveals its label's text a few characters at a time; onFinished when all of it shows.
public class TypewriterEffect : MonoBehaviour
{
    public static TypewriterEffect current;

    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UILabel mLabel;
    string mFullText;
    float mShown;
    bool mActive;

    public bool isActive { get { return mActive; } }

    // Starts over with whatever text the label holds by the next frame.
    public void ResetToBeginning()
    {
        mFullText = null;
        mShown = 0f;
        mActive = true;
    }

    // Shows all the text at once.
    public void Finish()
    {
        if (mActive && mFullText != null)
        {
            mShown = mFullText.Length;
            Update();
        }
    }

    void OnEnable() { ResetToBeginning(); }

    void Update()
    {
        if (!mActive)
        {
            return;
        }
        if (mLabel == null)
        {
            mLabel = GetComponent<UILabel>();
        }
        if (mLabel == null)
        {
            return;
        }
        if (mFullText == null)
        {
            mFullText = mLabel.text;
        }
        if (mFullText.Length == 0)
        {
            return;
        }
        mShown += Mathf.Max(1, charsPerSecond) * Time.deltaTime;
        int n = Mathf.Min(mFullText.Length, Mathf.FloorToInt(mShown));
        // The text is cut by a plain character count, so a markup tag can show in part. NGUI's
        // effect steps over such symbols whole.
        mLabel.text = mFullText.Substring(0, n);
        if (n >= mFullText.Length)
        {
            mActive = false;
            TypewriterEffect previous = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = previous;
        }
    }
}
