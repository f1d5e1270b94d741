/*
 * Describes one dialog: its window, id, callbacks, fade type, window size, and modal, auto-destroy
 * and centering flags.
 */
using UnityEngine;

public class DIALOG_INFO
{
    public CustomWindow mWindow;

    public int mId = 0;

    public DialogCallbackFun mCallback = null;

    public DialogCheckCallbackFun mCheckCallback = null;

    /// <summary>
    /// On close, CustomWindow calls this before mCallback.
    /// </summary>
    public DialogDestroyCallbackFunc mDestroyCallback = null;

    public DialogFadeType mFadeType;

    public Vector2 mWindwoSize;

    public bool modal;

    public bool autoDestroy;

    public bool center;

    public bool modalClickable = false;
}
