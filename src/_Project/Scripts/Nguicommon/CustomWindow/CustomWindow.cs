/*
 * Adds buttons and result callbacks to the fading window. Awake finds child UIButtons by name,
 * Start subscribes their clicks and OnDestroy removes the subscriptions. A click records the
 * DialogState and fades out. Fade type and size come from mDialogInfo, which must be set before
 * WindowFadeIn. When the fade-out clip ends, OnFadeFinish runs the destroy callback, then the
 * result callback, then sets the phase to None.
 */
using System;
using UnityEngine;

public class CustomWindow : BaseFadeWindow
{
    [HideInInspector][SerializeField] protected GameObject mButtonOk;
    [HideInInspector][SerializeField] protected GameObject mButtonCancel;
    [HideInInspector][SerializeField] protected GameObject mButtonClose;

    public DIALOG_INFO mDialogInfo;
    protected DialogState mState;

    public void Awake()
    {
        // The base call comes first so the transform is cached before anything else uses it.
        base.Awake();
        UIButton[] buttons = GetComponentsInChildren<UIButton>();
        foreach (UIButton button in buttons)
        {
            // Case-sensitive substring match checked in this order, so a button named CancelOK
            // counts as OK; a later match of the same kind replaces an earlier one.
            if (button.name.IndexOf("OK") != -1)
            {
                mButtonOk = button.gameObject;
            }
            else if (button.name.IndexOf("Cancel") != -1)
            {
                mButtonCancel = button.gameObject;
            }
            else if (button.name.IndexOf("Close") != -1)
            {
                mButtonClose = button.gameObject;
            }
        }
    }

    protected virtual void Start()
    {
        EventListenerHander(true);
    }
    
    void OnDestroy()
    {
        EventListenerHander(false);
    }

    /// <summary>
    /// A click on the modal background cancels when a Cancel or Close button exists and otherwise
    /// confirms. Assignment replaces any earlier handler on that object.
    /// </summary>
    public void SetModal(GameObject modal)
    {
        if (mButtonCancel || mButtonClose)
        {
            UIEventListener.Get(modal).onClick = OnPressButtonCancel;
        }
        else if(mButtonOk)
        {
            UIEventListener.Get(modal).onClick = OnPressButtonOk;
        }
        else
        {
            UIEventListener.Get(modal).onClick = OnPressButtonOk;
        }
    }

    public override void WindowFadeIn()
    {
        // Unlike fade-out, there is no null check here, so mDialogInfo must already be set.
        mFadeType = mDialogInfo.mFadeType;
        mWindwoSize = mDialogInfo.mWindwoSize;
        base.WindowFadeIn();
    }

    public override void WindowFadeOut()
    {
        if (mDialogInfo == null)
        {
            // Returns without changing the phase or playing a clip, so no callback fires.
            Debug.LogError("Using dialog show window is needed!");
            return;
        }

        mFadeType = mDialogInfo.mFadeType;
        mWindwoSize = mDialogInfo.mWindwoSize;
        base.WindowFadeOut();
    }

    public void CloseWindow(DialogState state)
    {
        mState = state;
        WindowFadeOut();
    }

    /// <summary>
    /// The base is not called, so child panels are not marked dirty here.
    /// </summary>
    public override void OnFadeFinish()
    {
        if (mPhase == DialogPhase.FadeIn)
        {
            mPhase = DialogPhase.Showing;
        }
        else if (mPhase == DialogPhase.FadeOut)
        {
            // Callbacks run while the phase is still FadeOut and see it that way.
            OnDialogCallback();
            mPhase = DialogPhase.None;
        }
    }

    protected void EventListenerHander(bool add)
    {
        if (add)
        {
            if (mButtonOk != null)
            {
                UIEventListener.Get(mButtonOk).onClick += OnPressButtonOk;
            }

            if (mButtonCancel != null)
            {
                UIEventListener.Get(mButtonCancel).onClick += OnPressButtonCancel;
            }

            if (mButtonClose != null)
            {
                // Close shares the Cancel handler, so it reports Cancel and plays the close sound.
                UIEventListener.Get(mButtonClose).onClick += OnPressButtonCancel ;
            }
        }
        else
        {
            if (mButtonOk != null)
            {
                UIEventListener.Get(mButtonOk).onClick -= OnPressButtonOk;
            }

            if (mButtonCancel != null)
            {
                UIEventListener.Get(mButtonCancel).onClick -= OnPressButtonCancel;
            }

            if (mButtonClose != null)
            {
                UIEventListener.Get(mButtonClose).onClick -= OnPressButtonCancel;
            }
        }
    }

    protected void OnPressButtonOk(GameObject go)
    {
        mState = DialogState.Ok;
        WindowFadeOut();
    }

    protected void OnPressButtonCancel(GameObject go)
    {
        // Only cancel and close play this sound; OK is silent.
        AudioManager.instance.Play("close", false);
        mState = DialogState.Cancel;
        WindowFadeOut();
    }

    protected virtual void OnDialogCallback()
    {
        if (mDialogInfo != null)
        {
            if (mDialogInfo.mDestroyCallback != null)
            {
                mDialogInfo.mDestroyCallback(mDialogInfo);
            }
            if (mDialogInfo.mCallback != null)
            {
                mDialogInfo.mCallback(mState);
            }
        }
    }
}
