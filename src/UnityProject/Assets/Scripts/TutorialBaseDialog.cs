/*
 * Tutorial popup that slides and fades itself in and out, closes itself with an Ok result after
 * five seconds, and makes its confirm element blink. WindowFadeIn and WindowFadeOut set the start
 * and end positions and alpha, StartFadeAnimation snaps to the start, and Update advances
 * FadeAnimationEx until OnFadeFinish is called. When an alert effect is assigned, both the slide
 * and the fade are skipped, and the effect's end callback finishes the dialog instead.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class TutorialBaseDialog : CustomWindow
{
    [SerializeField]
    private BlinkController mBlink;
    [SerializeField]
    private AlertEffectController mEffect;

    /// <summary>
    /// Seconds after Start before the dialog closes itself.
    /// </summary>
    private float mShowTime = 5.0f;
    private bool mIsTimer = false;
    private float mShowTimer = 0.0f;
    private bool mIsCloseTips = false;
    private float mIntervalTime = 1.0f;
    private float mIntervalTimer = 0.0f;

    /// <summary>
    /// Length in seconds of the slide and alpha animation.
    /// </summary>
    private float mFadeTime = 0.2f;

    private bool mIsFadeAnim = false;
    private float mFadeTimer = 0.0f;
    private float mAlphaFrom;
    private float mAlphaTo;

    private UIWidget _widget = null;
    /// <summary>
    /// Looks up the UIWidget on the dialog's transform once and caches it; the result stays null
    /// until mTrans exists.
    /// </summary>
    private UIWidget mContainer
    {
        get
        {
            if (_widget == null && mTrans != null)
            {
                _widget = mTrans.GetComponent<UIWidget>();
            }
            return _widget;
        }
    }

    /// <summary>
    /// A call made while an animation runs is ignored. OnFadeIn runs before the effect check, so
    /// the alert effect starts here when one is present.
    /// </summary>
    public override void WindowFadeIn()
    {
        if (mIsFadeAnim)
        {
            return;
        }

        OnFadeIn();

        if (mEffect != null)
        {
            return;
        }

        mFadeType = mDialogInfo.mFadeType;
        mWindwoSize = mDialogInfo.mWindwoSize;
        
        Vector3 screeSize;
        UIWidget bg = mTrans.parent.GetComponent<UIWidget>();
        if (bg == null)
            screeSize = NGUIMath.CalculateRelativeWidgetBounds(mTrans.parent).size;
        else
            screeSize = new Vector3(bg.width, bg.height);
        // Moves by half the window height: on a 720-high parent with a 200-high window, y goes
        // from 260 to 160.
        vMoveFrom = new Vector3(vOffsetFrom.x, screeSize.y * 0.5f - mWindwoSize.y * 0.5f, 0.0f);
        vMoveTo = new Vector3(vOffsetTo.x, screeSize.y * 0.5f - mWindwoSize.y, 0.0f);
        vScaleFrom = Vector3.one;
        vScaleTo = Vector3.one;
        mAlphaFrom = 0.0f;
        mAlphaTo = 1.0f;

        StartFadeAnimation();
        
    }
    public override void WindowFadeOut()
    {
        if (mIsFadeAnim)
        {
            return;
        }

        if (mEffect != null)
        {
            return;
        }

        mFadeType = mDialogInfo.mFadeType;
        mWindwoSize = mDialogInfo.mWindwoSize;

        // With no transform there is nothing to animate, so the phase drops to None.
        if (mTrans == null)
        {
            base.mPhase = DialogPhase.None;
            return;
        }

        base.mPhase = DialogPhase.FadeOut;

        Vector3 screeSize;
        UIWidget bg = mTrans.parent.GetComponent<UIWidget>();

        if (bg == null)
            screeSize = NGUIMath.CalculateRelativeWidgetBounds(mTrans.parent).size;
        else
            screeSize = new Vector3(bg.width, bg.height);
        
        // The fade-in path in reverse: y goes from 160 back to 260 while alpha falls from 1 to 0.
        vMoveTo = new Vector3(vOffsetFrom.x, screeSize.y * 0.5f - mWindwoSize.y * 0.5f, 0.0f);
        vMoveFrom = new Vector3(vOffsetTo.x, screeSize.y * 0.5f - mWindwoSize.y, 0.0f);
        vScaleFrom = Vector3.one;
        vScaleTo = Vector3.one;

        mAlphaFrom = 1.0f;
        mAlphaTo = 0.0f;
        StartFadeAnimation();
    }
    protected override void OnFadeIn()
    {
        base.OnFadeIn();

        OffsetFrom = new Vector3(0.0f, 0.0f);
        OffsetTo = new Vector3(0.0f, 150.0f);

        if (mEffect != null)
        {
            mEffect.PlayAnim(EffectEndHandler);
        }
    }

    /// <summary>
    /// Snaps to the start position now so the first frame does not show the old position; alpha is
    /// set from the first Update onward.
    /// </summary>
    private void StartFadeAnimation()
    {
        mIsFadeAnim = true;
        mFadeTimer = 0.0f;
        mTrans.localPosition = vMoveFrom;
    }

    /// <summary>
    /// Linear in time: 0.1 seconds into the 0.2 second fade, percent is 0.5, so a 0 to 1 alpha sits
    /// at 0.5. The final frame writes the exact end values before OnFadeFinish, so no partial alpha
    /// is left behind.
    /// </summary>
    private void FadeAnimationEx(float deltaTime)
    {
        if (mIsFadeAnim)
        {
            mFadeTimer += deltaTime;
            if (mFadeTimer <= mFadeTime)
            {
                float percent = mFadeTimer / mFadeTime;
                float value = Mathf.Lerp(mAlphaFrom, mAlphaTo, percent);
                SetAlpha(value);
                mTrans.localPosition = Vector3.Lerp(vMoveFrom, vMoveTo, percent);
            }
            else
            {
                mIsFadeAnim = false;
                SetAlpha(mAlphaTo);
                mTrans.localPosition = vMoveTo;
                
                OnFadeFinish();
            }
        }
    }

    private void SetAlpha(float a)
    {
        if (mContainer != null)
        {
            Color c = mContainer.color;
            c.a = a;
            mContainer.color = c;
        }
    }

    /// <summary>
    /// Starts the auto-close timer. With no blink assigned, one is added to the OK button if that
    /// button exists; an assigned blink is hidden and revealed after two seconds.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        mIsTimer = true;

        mShowTimer = 0.0f;
        mIntervalTimer = 0.0f;

        //Blink
        if (mBlink == null)
        {
			if(null != mButtonOk)
				mBlink = mButtonOk.AddComponent<BlinkController>();
        }
        else
        {
            mBlink.gameObject.SetActive(false);

           Invoke("ShowBlink", 2.0f);
        }
    }

    private void ShowBlink()
    {
        if (mBlink != null)
        {
            mBlink.gameObject.SetActive(true);
            mBlink.OnBlink();
        }
    }

    /// <summary>
    /// Called by the alert effect when it ends; marks the dialog as fading out with an Ok result
    /// and finishes it directly.
    /// </summary>
    private void EffectEndHandler()
    {
        mPhase = DialogPhase.FadeOut;
        mState = DialogState.Ok;
        OnFadeFinish();
    }

    void Update()
    {
        FadeAnimationEx(Time.deltaTime);

        if (mIsTimer)
        {
            mShowTimer += Time.deltaTime;
            
            // mIsTimer is cleared first so CloseWindow runs only once.
            if (mShowTimer > mShowTime)
            {
                mIsTimer = false;

                CloseWindow(DialogState.Ok);
            }

            if (mIsCloseTips)
            {
                mIntervalTimer += Time.deltaTime;
                if (mIntervalTimer > mIntervalTime)
                {
                    mIntervalTimer = 0.0f;

                }
            }
        }
    }
}
