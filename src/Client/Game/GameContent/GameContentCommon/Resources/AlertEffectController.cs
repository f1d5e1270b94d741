/*
 * Plays a three-phase pop-in, hold and pop-out animation on a sprite, then fires an optional
 * callback and can destroy its own object. PlayAnim resets the sprite and starts phase 0; Update
 * drives TextAnimation each frame, and the last phase ends in StopAnim, which calls EffectEnd.
 */
using UnityEngine;
using System;

public class AlertEffectController : MonoBehaviour
{
    public UISprite effectSprite;

    Vector3 mDefScale;
    bool    mIsAnim;
    float   mAnimTimer;
    int     mAnimState;
    Action  mCallback;
    bool mIsDestroy;

    float mStartScale = 1.4f;
    float mEndScale   = 2.0f;

    /// <summary>
    /// Durations in seconds of phase 0 (appear), phase 1 (hold at default scale) and phase 2
    /// (vanish), indexed by mAnimState; a full alert lasts about 2.5 seconds.
    /// </summary>
    readonly float[] mAnimTime = new float[] { 0.2f , 2.0f , 0.3f };

    protected virtual void Awake()
    {
        // All scales below are multiples of this captured scale, so the prefab's own scale is the
        // resting size.
        mDefScale = effectSprite.transform.localScale;    
    }

    protected virtual void Update()
    {
        TextAnimation(Time.deltaTime);
    }

    public void PlayAnim(bool destroy , Action callback = null)
    {        
        mIsDestroy = destroy;
        PlayAnim(callback);
    }

    /// <summary>
    /// mIsDestroy is not reset here, so a destroy flag set by an earlier call still applies.
    /// </summary>
    public void PlayAnim(Action callback = null)
    {
        mCallback                       = callback;
        effectSprite.color              = new Color(1 , 1 , 1 , 0);
        effectSprite.transform.localScale = mDefScale * mStartScale;  
        mAnimTimer                      = 0;
        mAnimState                      = 0;
        mIsAnim                          = true;
    }

    /// <summary>
    /// Calling StopAnim early still runs the callback and any pending destroy.
    /// </summary>
    public void StopAnim()
    {
        effectSprite.color              = new Color(1, 1, 1, 0);
        effectSprite.transform.localScale = mDefScale;
        mIsAnim                          = false;
        EffectEnd();
    }

    protected virtual void EffectEnd()
    {
        if (mCallback != null)
        {
            mCallback();
            mCallback = null;
        }

        if (mIsDestroy)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    void TextAnimation(float deltaTime)
    {
        if (mIsAnim == false)
            return;

        float time = mAnimTime[mAnimState];
        mAnimTimer += deltaTime;

        if (mAnimState == 0)
        {
            if (mAnimTimer < time)
            {
                // At 0.1 s of 0.2 s, progress is sin 45° ≈ 0.707, giving alpha 0.707 and scale
                // lerp(1.4, 0.95) ≈ 1.08; the sprite shrinks to 0.95 before snapping to 1 at the
                // phase end.
                float progress = Mathf.Sin(90f * mAnimTimer / time * Mathf.Deg2Rad);
                float scale    = Mathf.Lerp(mStartScale, 0.95f, progress);
                effectSprite.color = new Color(1, 1, 1, progress);
                effectSprite.transform.localScale = mDefScale * scale;
            }
            else
            {
                effectSprite.color = Color.white;
                effectSprite.transform.localScale = mDefScale;
                mAnimTimer = 0;
                ++mAnimState;
            }
        }
        else if (mAnimState == 1)
        {
            effectSprite.transform.localScale = mDefScale;

            if (mAnimTimer > time)
            {
                mAnimTimer = 0;
                ++mAnimState;
            }
        }
        else
        {
            // Fades out over 0.3 s while growing from 1 to 2 times the default scale.
            if (mAnimTimer < time)
            {
                float progress = Mathf.Sin(90f * mAnimTimer / time * Mathf.Deg2Rad);
                float scale    = Mathf.Lerp(1, mEndScale, progress);
                effectSprite.color = new Color(1, 1, 1, 1f - progress);
                effectSprite.transform.localScale = mDefScale * scale;
            }
            else
            {
                StopAnim();
            }
        }
    }
}
