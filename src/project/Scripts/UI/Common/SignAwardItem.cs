/*
 * Shows one daily sign-in reward cell and its highlight. Set fills the icon, text and colour from
 * a DailySignIn row by reward type, and remembers the cell's day index. The Selected and Signed
 * setters drive the highlight object, the signed mask and a looping scale animation that is built
 * on first use; signing a cell clears its selection. Selecting an unsigned cell starts a coroutine
 * that waits for the end of the frame, then springs the clipped parent panel so the cell's row of
 * five comes into view. bSpeciel is set only for a tank reward, and it keeps the highlight and its
 * animation running whatever the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using OzNet.Client;

public class SignAwardItem : MonoBehaviour
{
    /// <summary>
    /// Highlight object shown while selected; its Animation component plays the clip built by
    /// CreateAnimation.
    /// </summary>
    [SerializeField] private GameObject SelectLight = null ;

    [SerializeField] private GameObject SignedMask = null;

    [SerializeField] private UILabel Description = null;

    [SerializeField] private UILabel DescriptionEx = null;

    [SerializeField] private UISprite AwardIcon = null;

    [SerializeField] private UILabel DayText = null;

    /// <summary>
    /// Day number passed to Set; SpringToHead uses it to work out which row of five the cell sits
    /// in.
    /// </summary>
    private int mIndex;

    private bool bSelected = false;

    private bool bSigned = false;

    /// <summary>
    /// Set resets this to false, and it becomes true only for a type 6 reward shown as signed in
    /// the SIGN view.
    /// </summary>
    private bool bSpeciel = false;

    protected Animation mSelectedAni;

    /// <summary>
    /// Indexed by config.Type for types 1 to 3; the other reward types build their sprite name from
    /// config.Num instead.
    /// </summary>
    private string[] IconName = new string[] {"", "Icon/GoldIcon", "Icon/ScoreIcon", "Icon/CoinIcon", "", "", "" };

    /// <summary>
    /// Setting true on an unsigned cell plays the clip, building it first if needed, and scrolls to
    /// the cell; any other case stops the clip unless the cell is special.
    /// </summary>
    public bool Selected 
    {
        set 
        {
            bSelected = value;
            NGUITools.SetActive(SelectLight, bSelected); 

            // A special cell keeps the highlight on and animating even when deselected, overriding
            // the visibility just set.
            if (bSpeciel)
            {
                NGUITools.SetActive(SelectLight, true);
                if (mSelectedAni == null)
                    CreateAnimation();
                else
                    mSelectedAni.Play("SignItemAnimation");
            }

            if (value && !bSigned)
            {
                if (mSelectedAni == null)
                    CreateAnimation();
                else
                    mSelectedAni.Play("SignItemAnimation");

                OnCenter();
            }
            else
            {
                // Special cells keep looping after deselection; only ordinary cells stop.
                if (mSelectedAni != null && !bSpeciel)
                    mSelectedAni.Stop(); 
            }
        } 
    }

    public bool Signed 
    { 
        set
        {
            bSigned = value;

            NGUITools.SetActive(SignedMask, value);
            
            // Signing clears selection, which hides the highlight and stops its clip for ordinary
            // cells.
            if (bSigned)
            {
                Selected = false;
            }
        }
    }

    /// <summary>
    /// Types 1 to 3 use the fixed IconName sprites at half scale with the plain amount, types 4 and
    /// 5 show a timed percentage bonus, and type 6 shows a tank blueprint name. A Type outside 1 to
    /// 6 changes only DayText and bSpeciel and leaves the icon and labels as the previous call set
    /// them.
    /// </summary>
    public void Set(DailySignIn config, int index , bool signed)
    {
        bSpeciel = false;
        DayText.text = ""+index;
        int iEffectType = 0;
        string EffectName = "";
        string TimeText = "";
        uint[] times = new uint[0];

        int[,] color = new int[1, 0];

        switch ( config.Type )
        {
            case 1: //金币
                AwardIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
                AwardIcon.spriteName = IconName[1];
                AwardIcon.MakePixelPerfect();
                AwardIcon.transform.localScale = 0.5f * Vector3.one;
                Description.text = ""+ config.Num + "";
                Description.color = new Color( 254/255.0f , 248/255.0f, 157/255.0f );
                DescriptionEx.text = "";
                break;
            case 2://积分
                AwardIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
                AwardIcon.spriteName = IconName[2];
                AwardIcon.MakePixelPerfect();
                AwardIcon.transform.localScale = 0.5f * Vector3.one;
                Description.text = "" +  config.Num;
                Description.color = Color.white;
                DescriptionEx.text = "";
                break;
            case 3://杰瑞柯钻石
                AwardIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
                AwardIcon.spriteName = IconName[3];
                AwardIcon.MakePixelPerfect();
                AwardIcon.transform.localScale = 0.5f * Vector3.one;
                Description.text = "" + config.Num + "枚";
                Description.color = new Color(113 / 255.0f, 220 / 255.0f, 254 / 255.0f);
                DescriptionEx.text = "";
                break;
            case 4://皮肤
                Coats coats = Coats.ReadConfigItem(config.Num);
                // Coat sprites are split over two atlases at Num 28, so Num 30 loads CoatAtlas2
                // and the sprite "Icon/Coat_30".
                if (config.Num <= 28)
                    AwardIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.CoatAtlas);
                else
                    AwardIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.CoatAtlas2);

                AwardIcon.spriteName = "Icon/Coat_"+config.Num;
                AwardIcon.MakePixelPerfect();
                AwardIcon.transform.localScale = 0.2f * Vector3.one;

                iEffectType = coats.EffectType;
                // EffectType is one-based here: it indexes PropertyNameIndex and the PropertyColor
                // rows at EffectType - 1, so it must be at least 1.
                EffectName = PropertyItem.PropertyNameIndex[iEffectType-1];
                DescriptionEx.text =  "+ " + coats.Rate.ToString() + "% ";


                // The result is read as days, hours and minutes at indices 0, 1 and 2, and zero
                // parts are skipped: {1, 0, 30} gives "1d30m", and all zeros give empty
                // parentheses.
                times = TimerTicker.ConverTimeString((uint)coats.Time);

                TimeText = "";

                if (times[0] > 0)
                {
                    TimeText += "" + times[0]+"d";
                }
                if (times[1] > 0)
                {
                    TimeText += "" + times[1]+"h";
                }
                if (times[2] > 0)
                {
                    TimeText += "" + times[2] + "m";
                }

                Description.text = EffectName + "("+TimeText+")" ;

                color = PropertyItem.PropertyColor;
                // PropertyColor rows hold 0 to 255 RGB values, which are scaled here to Unity's 0
                // to 1 range.
                Description.color = new Color(color[iEffectType - 1, 0] / 255f,color[iEffectType - 1, 1] / 255f, color[iEffectType - 1, 2] / 255f);

                DescriptionEx.color = Description.color;
                break;
            case 5://标志
                // Sign icons come from CoatAtlas whatever Num is.
                AwardIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.CoatAtlas);

                Signs signs = Signs.ReadConfigItem(config.Num);
                AwardIcon.spriteName = "Icon/Sign_"+config.Num;
                AwardIcon.MakePixelPerfect();
                AwardIcon.transform.localScale = 0.2f * Vector3.one;

                iEffectType = signs.EffectType;
                EffectName = PropertyItem.PropertyNameIndex[iEffectType - 1];
                DescriptionEx.text = "+ " + signs.Rate + "% ";


                // Same duration formatting as the coat case.
                times = TimerTicker.ConverTimeString((uint)signs.Time);

                TimeText = "";

                if (times[0] > 0)
                {
                    TimeText += "" + times[0] + "d";
                }
                if (times[1] > 0)
                {
                    TimeText += "" + times[1] + "h";
                }
                if (times[2] > 0)
                {
                    TimeText += "" + times[2] + "m";
                }

                Description.text = EffectName + "(" + TimeText + ")";

                color = PropertyItem.PropertyColor;
                Description.color = new Color(color[iEffectType - 1, 0] / 255f, color[iEffectType - 1, 1] / 255f, color[iEffectType - 1, 2] / 255f);

                DescriptionEx.color = Description.color;
                break;
            case 6://坦克
                AwardIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
                BlueprintTankBaseInfo blueprint = BlueprintTankBaseInfo.ReadConfigItem(config.Num);
                AwardIcon.spriteName = "Icon/Tank_" + config.Num;
                AwardIcon.MakePixelPerfect();
                AwardIcon.transform.localScale = 0.2f * Vector3.one;
                Description.color = Color.white;
                DescriptionEx.text = "";
                Description.text = "" + blueprint.Name;
                // Selected is set while bSpeciel is still false, so the setter takes the ordinary
                // path first; the flag is raised only afterwards.
                if (ViewManager.instance.ViewState == (int)ViewStateType.SIGN && signed)
                {
                    Selected = true;
                    bSpeciel = true;
                }
                break;
            default:
                break;
        }

        // This is assigned after the switch, but a coroutine started by Selected in the tank case
        // waits for the end of the frame, so it still reads this new index.
        mIndex = index;
    }

    /// <summary>
    /// Builds an ease-in-out curve from 0.3 to 0.6 seconds on each localScale axis of SelectLight,
    /// between its current scale and destScale, and registers it as "SignItemAnimation". PingPong
    /// wrap runs it back and forth until it is stopped. An existing Animation component is reused
    /// or one is added, and the clip plays at once.
    /// </summary>
    private void CreateAnimation()
    {
        AnimationClip clip = new AnimationClip();
        clip.ClearCurves();

        float fKeyTime = 0.6f;
        Vector3 originalScale = SelectLight.transform.localScale;
        Vector3 destScale = 1.0f * originalScale;
        AnimationCurve curveX = AnimationCurve.EaseInOut(0.3f, originalScale.x, fKeyTime, destScale.x);
        AnimationCurve curveY = AnimationCurve.EaseInOut(0.3f, originalScale.y, fKeyTime, destScale.y);
        AnimationCurve curveZ = AnimationCurve.EaseInOut(0.3f, originalScale.z, fKeyTime, destScale.z);
        clip.SetCurve("", typeof(Transform), "localScale.x", curveX);
        clip.SetCurve("", typeof(Transform), "localScale.y", curveY);
        clip.SetCurve("", typeof(Transform), "localScale.z", curveZ);

        mSelectedAni = SelectLight.GetComponent<Animation>();

        if (null == mSelectedAni)
            mSelectedAni = SelectLight.AddComponent<Animation>();

        mSelectedAni.AddClip(clip, "SignItemAnimation");

        mSelectedAni.wrapMode = WrapMode.PingPong;
        mSelectedAni.Play("SignItemAnimation");
    }

    /// <summary>
    /// Coroutines cannot start on an inactive object, so nothing happens then; stopping earlier
    /// coroutines leaves only one spring pending.
    /// </summary>
    private void OnCenter()
    {
        if (NGUITools.GetActive(gameObject))
        {
            StopAllCoroutines();
            StartCoroutine(SpringToHead()); 
        }
    }

    /// <summary>
    /// After the frame ends, acts only when the nearest parent UIPanel clips its content.
    /// </summary>
    IEnumerator SpringToHead()
    {
        yield return new WaitForEndOfFrame();

		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);

        if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {
            Vector3 position = panel.transform.localPosition;

            // Keeps the panel's x and chooses y by row: integer division puts five days on a row,
            // rows are 110 units apart, and the first sits at 47. Day 7 gives 6 / 5 = 1, so y =
            // 157; days 1 to 5 all give 47.
            Vector3 offset = new Vector3(position.x, 47 + ((mIndex - 1) / 5) * 110, 0);
            SpringPanel.Begin(panel.cachedGameObject, offset, 6);
        }
    }

    /// <summary>
    /// Stops a pending SpringToHead when the cell is destroyed.
    /// </summary>
    void OnDestroy()
    {
        StopAllCoroutines();
    }

}
