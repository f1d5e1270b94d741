/*
 * Extends BaseFadeWindow with a single Fade entry point and a callback fired when a fade finishes.
 */
using game_common.net_msg;
using ProtoBuf.Net;
using System.Collections;
using UnityEngine;

public class OffsetFadeWindow : BaseFadeWindow {
    public EventDelegate.Callback OnFadeFinishCallback;
    /// <summary>
    /// Fading in records the fade type and the window size, taken from the UIWidget or else from
    /// child widget bounds. A fade-in while already showing calls OnFadeFinish at once. A fade-out
    /// while not showing but still active waits 0.2 s and fades out only if the window is showing
    /// by then.
    /// </summary>
    public void Fade(bool state, DialogFadeType fadeType)
    {
        if (state && mPhase != BaseFadeWindow.DialogPhase.Showing)
        {
            mFadeType = fadeType;
            UIWidget widget = GetComponent<UIWidget>();
            mWindwoSize = widget == null ? NGUIMath.CalculateRelativeWidgetBounds(mTrans).size : new Vector3(widget.width, widget.height);
            WindowFadeIn();
        }
        else if (!state)
        {
            if (mPhase == BaseFadeWindow.DialogPhase.Showing)
                WindowFadeOut();
            else if (NGUITools.GetActive(mGameObj))
            {
                StartCoroutine(StartWindowFadeOut());
            }
        }
        else
        {
            OnFadeFinish();
        }
    }

    IEnumerator StartWindowFadeOut()
    {
        yield return new WaitForSeconds(0.2f);
        if (mPhase == BaseFadeWindow.DialogPhase.Showing)
        {
            WindowFadeOut();
        }
    }

    public override void OnFadeFinish()
    {
        base.OnFadeFinish();
        if (OnFadeFinishCallback != null) OnFadeFinishCallback();
    }
}
