/*
 * Shows strengthening info for one Part and sends the strengthen request. A part's Level splits
 * into a phase, Level / 5 + 1, and a star count, Level % 5, so Level 12 gives phase 3 with 2 stars
 * lit. Set resets the stars and phase tracking when the index changes, then UpdateInfo fills the
 * labels from the EqInfo and EqCost tables, reading columns by name through reflection.
 * FadeToCenter runs an alpha animation whose end event calls OnFadeFinish to advance mPhase.
 */
using UnityEngine;
using System;
using System.Reflection;

using OzNet.Client;
using game_common.net_msg;


public class StrenthControl : BaseUIControl
{
    [SerializeField]
    private Transform mParentWidget;
    [SerializeField]
    private UILabel Phase;

    [SerializeField]
    private UISprite TargetIcon;

    [SerializeField]
    private UILabel Target;
    [SerializeField]
    private UILabel Content;

    [SerializeField]
    private UIToggle Strenth;
    [SerializeField]
    private UILabel Cost;

    [SerializeField]
    private UIToggle[] Stars;

    [SerializeField]
    private UIButton ButtonStrength;

    private BaseObject mBaseObj;

    [SerializeField]
    private GameObject PhaseAnimation;

    [SerializeField]
    private UIPlayAnimation ActivePlayer;

    /// <summary>
    /// Last index shown; a different index triggers Reset.
    /// </summary>
    int iLastIndex = -1;
    int iLastStart = -1;

    /// <summary>
    /// Last phase displayed; a new phase on the same part replays ActivePlayer.
    /// </summary>
    int iLastPhase = -1;

    public void OnAnimationEnd()
    {
        if (PhaseAnimation != null)
        {
            NGUITools.SetActive(PhaseAnimation, false);
        }
    }
    
    /// <summary>
    /// Records the part's current phase, so the UpdateInfo that follows does not replay the phase
    /// effect when only the shown part changes, and lights the first Level % 5 stars.
    /// </summary>
    private void Reset(Part part)
    {
        iLastStart = -1;
        iLastPhase = -1;
        for (int i = 0; i < Stars.Length; i++)
        {
            UIToggle star = Stars[i];
            
            star.value = false;

            int iLevel = part.Level%5;
            iLastPhase = (part.Level / 5) + 1;
            if (i + 1 <= iLevel)
            {
                star.SetValue(true, true);
            }
            else
            {
                star.value = false;
            }
        }
    }

    /// <summary>
    /// States of mPhase across FadeToCenter and OnFadeFinish.
    /// </summary>
    public enum DialogPhase
    {
        None,
        FadeIn,
        FadeOut,
        Showing,
    }
    ////Dialog Parameters////
    static DialogCallbackFun hc;
    DialogPhase mPhase;

    void FixedUpdate()
    {
        if (mParentWidget != null)
        {
            Vector3 target = NGUIMath.SpringLerp(mTrans.position, mParentWidget.position, 5, Time.deltaTime);
        }
    }

    public void Set(BaseObject obj, int index)
    {
        // Only an object whose type is exactly Part is handled; any other object, including a
        // subclass of Part, leaves the control unchanged.
        if (obj.GetType() == typeof(Part))
        {
            Part part = obj as Part;

            if (index != iLastIndex)
            {
                iLastIndex = index;
                Reset(part);
            }
            
            UpdateInfo(part);

            mBaseObj = obj;
        }
    }

    protected void UpdateInfo(Part part)
    {
        TargetIcon.spriteName = "Icon/S" + part.Type;
        TargetIcon.MakePixelPerfect();

        int iLevel = part.Level / 5 + 1;

        Phase.text = "阶段" + iLevel;
        if (iLevel != iLastPhase)
        {
            ActivePlayer.Play(true , true);
            iLastPhase = iLevel;
        }
        iLevel = part.Level % 5;
        for (int i = 0; i < Stars.Length; i++)
        {
            UIToggle star = Stars[i];

            if (i + 1 <= iLevel)
            {
                star.value = true;
            }
            else
            {
                star.value = false;
            }
        }

        EqInfo config = EqInfo.ReadConfigItem(part.Type);
        // The description comes from the EqInfo field named "P" plus the phase number, so Level 12
        // reads P3; a missing row or field leaves Content empty.
        FieldInfo info = typeof(EqInfo).GetField("P" + (part.Level / 5 + 1));

        if (config != null && info != null)
        {
            Content.text = "" + info.GetValue(config).ToString();
        }
        else
        {
            Content.text = "";
        }
        Target.text = config != null ? config.A : "";

        // The price is the EqCost row for the next level, column "Cost" plus CostType; a missing
        // row or column shows 0.
        EqCost costConfig = EqCost.ReadConfigItem(part.Level + 1);

        FieldInfo costInfo = typeof(EqCost).GetField("Cost"+(part.CostType));
        int iCost = 0;
        if (costInfo != null && costConfig != null)
        {
            iCost = (int)costInfo.GetValue(costConfig);
        }
        Cost.text = "" + iCost;

        // A part at Level EqCost.Size or above has no further level, so the toggle and button are
        // turned off.
        if (part.Level < EqCost.Size)
        {
            Strenth.value = true;
            ButtonStrength.isEnabled = true;
        }
        else
        {
            Strenth.value = false;
            ButtonStrength.isEnabled = false;
        }
    }

    /// <summary>
    /// Needs an earlier Set with a Part. If the player's coinnum is below the next-level cost, it
    /// offers the shop and returns. Otherwise it shows a 10 second waiting dialog, sends
    /// MsgStrengthTank with the part's tank type and part type, and plays the strengthen sound.
    /// </summary>
    public void OnStrenthAction()
    {
        int iGold = 0;

        Part part = mBaseObj as Part;
        EqCost costConfig = EqCost.ReadConfigItem(part.Level + 1);

        iLastStart = (part as Part).Level;

        FieldInfo costInfo = typeof(EqCost).GetField("Cost" + (part.CostType));
        if (costInfo != null)
        {
            iGold = (int)costInfo.GetValue(costConfig);
        }

        if (PlayerData.instance.playerInfo.coinnum < iGold)
        {
            Dialog.ShowMessage(
                        String.Format(StringUtil.SHOP_NOT_ENOUGH, StringUtil.SHOP_COIN) + StringUtil.SHOP_NOT_ENOUGH_CONTINUE, StringUtil.TITLE,
                        delegate(DialogState state)
                        {
                            if (state == DialogState.Ok)
                            {
                                Notice.OnShowShopView.Fire(true);
                            }
                        },
                        StringUtil.OK, StringUtil.CANCEL);
            return;    
        }

        Dialog.ShowWaiting("",10);

        MsgStrengthTank request = new MsgStrengthTank();
        request.type = part.TankType;
        request.strengtype = part.Type;
        OzTcpClient.instance.SendMsg(request);

        AudioManager.instance.Play("Eq_Strengthen");
    }

    /// <summary>
    /// A fade-in goes from alpha 0.1 to 1 over 0.5 seconds, and a fade-out runs the reverse.
    /// </summary>
    public void FadeToCenter(bool inFade)
    {
        if (inFade)
        {
            mPhase = DialogPhase.FadeIn;
            FadeColor(0.1f, 1f, 0.5f);
        }
        else
        {
            mPhase = DialogPhase.FadeOut;
            FadeColor(1.0f, 0.1f, 0.5f);
        }
    }

    /// <summary>
    /// Enables the sprite so a fade-in is visible, then builds a clip that animates the UISprite's
    /// mColor.a from 'from' to 'to' and fires OnFadeFinish at its end. The clip is stored as
    /// "FadeColorAnimation" and played on this object; an Animation component is added when none
    /// exists.
    /// </summary>
    protected void FadeColor(float from, float to, float time)
    {
        UISprite spr = base.GetComponent<UISprite>();
        if (spr != null)
        {
            spr.enabled = true;
        }
        /////////////////////////UI动画/////////////////////////
        AnimationClip clip = new AnimationClip();
        clip.ClearCurves();
        float fKeyTime = time;
        AnimationCurve curve = AnimationCurve.EaseInOut(0.0f, from, time, to);
        clip.SetCurve("", typeof(UISprite), "mColor.a", curve);

        AnimationEvent evt = new AnimationEvent();
        evt.functionName = "OnFadeFinish";
        evt.time = fKeyTime;
        clip.AddEvent(evt);

        Animation mAnimation = mTrans.GetComponent<Animation>();

        if (base.animation == null)
            mAnimation = base.gameObject.AddComponent<Animation>();
        mAnimation.AddClip(clip, "FadeColorAnimation");

        mTrans.GetComponent<Animation>().Play("FadeColorAnimation");

        /////////////////////////////////////////////////
    }

    /// <summary>
    /// A finished fade-in means Showing; any other finish, fade-out included, means None.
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
