/*
 * Main screen border that enables its child buttons when shown and disables them when hidden. It
 * also reacts to its child fade window. When a fade-out ends (idle), it disables the buttons and
 * runs the base hide; when a fade-in ends (showing), it re-enables and activates them.
 */
using UnityEngine;

using game_common.net_msg;
public class MainBorderLogicControl : BaseUIControl
{
    OffsetFadeWindow mFadeWindow;
    [SerializeField]
    protected Vector4 Location;

    UIButton[] mButtons;

    void Awake()
    {
        // Expects a child OffsetFadeWindow; it is looked up before base.Awake runs.
        mFadeWindow = GetComponentInChildren<OffsetFadeWindow>();
        base.Awake();
        mFadeWindow.OnFadeFinishCallback += OnFadeFinish;
        // The buttons are cached once after base.Awake, so Visiable and UnVisiable act only on
        // buttons present at that point.
        mButtons = mTrans.GetComponentsInChildren<UIButton>();
    }

    public void Visiable()
    {
        base.Visiable();
        foreach (UIButton item in mButtons)
        {
            item.isEnabled = true;
            NGUITools.SetActive(item.gameObject, true);
        }
    }

    public void UnVisiable()
    {
        foreach (UIButton item in mButtons)
        {
            item.isEnabled = false;
        }

        base.UnVisiable();
    }

    void OnFadeFinish()
    {
        if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Idle)
        {
            // Queries the children again here instead of using the cached list.
            foreach (UIButton item in mTrans.GetComponentsInChildren<UIButton>())
            {
                item.isEnabled = false;
            }
            base.UnVisiable();
        }

        if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Showing)
        {
            foreach (UIButton item in mButtons)
            {
                item.isEnabled = true;
                NGUITools.SetActive(item.gameObject, true);
            }
        }
    }

}
