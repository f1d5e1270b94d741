/*
 * Fades the UIWidget on this GameObject in and out over mAnimTime (0.3 s) by driving its color
 * alpha from Update. It activates the object before a fade-in and deactivates it after a fade-out.
 * Show and Hide only reset the timer and set flags. Subclasses override OnShow and OnHide to act
 * when a fade ends.
 */
using UnityEngine;

public class LoginPanelAnim : MonoBehaviour 
{
    protected bool mIsShow = false;
    protected bool mIsHide = false;
    protected float mAnimTimer = 0;

    protected readonly float mAnimTime = 0.3f;

    UIWidget _mContainer;
    private UIWidget mContainer
    {
        get 
        {
            if (_mContainer == null)
            {
                _mContainer = GetComponent<UIWidget>();
            }
            return _mContainer;
        }
    }


    public void Show()
    {
        // If the object is already active and not fading out, OnShow runs at once with no new
        // fade. During a fade-in this means OnShow can run here and again when that fade ends.
        if (gameObject.activeSelf && !mIsHide)
        {
            OnShow();
            return;
        }

        mAnimTimer = 0;
        mIsHide = false;
        mIsShow = true;
        mContainer.gameObject.SetActive(true);
        SetAlpha(0);
    }

    public void Hide()
    {
        // The fade-out always starts from alpha 1, so hiding during a fade-in jumps to full
        // opacity first.
        mAnimTimer = 0;
        mIsShow = false;
        mIsHide = true;
    }


    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }

    protected virtual void Update()
    {
        if (mIsShow)
        {
            mAnimTimer+= Time.deltaTime;
            if (mAnimTimer < mAnimTime)
            {
                // Example: 0.15 s into a fade-in, alpha is 0.15 / 0.3 = 0.5.
                float a = Mathf.Lerp(0, 1, mAnimTimer/mAnimTime);
                SetAlpha(a);
            }
            else
            {
                mIsShow = false;
                SetAlpha(1);
                OnShow();
            }
        }

        if (mIsHide)
        {
            mAnimTimer += Time.deltaTime;
            if (mAnimTimer < mAnimTime)
            {
                float a = Mathf.Lerp(1, 0, mAnimTimer/mAnimTime);
                SetAlpha(a);
            }
            else
            {
                mIsHide = false;
                SetAlpha(0);

                // The widget sits on this GameObject, so this deactivates it and Update stops
                // running until Show reactivates it.
                mContainer.gameObject.SetActive(false);
                OnHide();
            }
        }
    }

    void SetAlpha(float a)
    {
        Color c = mContainer.color;
        c.a = a;
        mContainer.color = c;
    }
}
