/*
 * Drives the strengthening screen for one part of one tank. Set stores the tank and part type,
 * fills the name, the description with its bonus and the icons, then calls UpdateMaterial and
 * refreshes the part tile, overview chart and part progress widgets. UpdateMaterial caches the
 * material item, the needed and owned counts, the coin cost and the max-level flag. Both buttons
 * run one click handler, which reads that cache, so Set must run before any click. After a
 * successful upgrade, UpdateBlueprintInfo takes the new blueprint data, compares it with the
 * cached snapshot and shows the level-up and bonus effects.
 */
using game_common.net_msg;
using UnityEngine;

//总览界面系统
public class TankMakeview : BaseUIControl
{
    [SerializeField]
    private UILabel TankName;

    [SerializeField]
    private UILabel TankDescription;

    [SerializeField]
    private UILableSprite UnlockCost;

    [SerializeField]
    private UISprite PartIcon;

    [SerializeField]
    private UISprite PartSelect;

    [SerializeField]
    private UISprite TartgetIcon;

    [SerializeField]
    private UIButton ButtonMakeTank;

    [SerializeField]
    private UIButton ButtonUpgrade;

    [SerializeField]
    private UILabel MaterialNum;

    [SerializeField]
    private TankPartItme PartItem;

    [SerializeField]
    private TankOverviewProperty TankProperty;

    [SerializeField]
    private TankPartProperty PartProperty;

    [SerializeField]
    private UIToggle ToggleStrenght;

    [SerializeField]
    private GameObject EffectLight;

    /// <summary>
    /// The tank and part from the last Set call. The bag refresh handler, the click handler and
    /// UpdateBlueprintInfo all read them.
    /// </summary>
    private Tank mTank;
    private TankPartType mCurrentType;
    /// <summary>
    /// Filled by UpdateMaterial. At max level the counts and coin are zeroed and bIsMax is set, but
    /// mConsumeItem keeps its previous value; the click handler returns on bIsMax before reading
    /// it.
    /// </summary>
    private ConsumeItemConfig mConsumeItem;
    private int iNeedNum;
    private int iHasNum;
    private int iStrenghtCoin;
    private bool bIsMax;

    /// <summary>
    /// This is the "before" snapshot for CheckTankLevelUp. Set fills it only while it is null;
    /// UpdateBlueprintInfo replaces it after each comparison.
    /// </summary>
    private TankBlueprintData mBlueprintdata;

    protected override void Awake()
    {
        base.Awake();
        // Both buttons end in OnClickMakeTankAction (see OnClickUpgradePartAction).
        EventDelegate.Add(ButtonMakeTank.onClick, OnClickMakeTankAction);
        EventDelegate.Add(ButtonUpgrade.onClick, OnClickUpgradePartAction);
        // The listener is paired with the Release in OnDestroy, so the bag event stops calling
        // this view once it is destroyed.
        Notice.OnBagDataRefresh.Listen(OnBagItemUpdate);
    }

    private void OnDestroy()
    {
        Notice.OnBagDataRefresh.Release(OnBagItemUpdate);
    }

    private void OnClickMakeTankAction()
    {
        // A part at max level has no further upgrade, so the click is ignored.
        if (bIsMax)
        {
            return;
        }
        //材料不足
        if (!PlayerData.instance.IsEnoughMaterial(mConsumeItem.ItemId, iNeedNum))
        {
            // The tutorial hooks run only when materials are short. At step STRENGTH_SECOND_MSG
            // with blueprint type 1: a damage level above 1 sets the "New_Guide_Player" local flag
            // and completes that step, while damage level 1 completes three steps in a row.
            TankBlueprintData data = mTank.GetNetObject() as TankBlueprintData;
            if (data.level_damage > 1 && data.type == 1 && GuideCommon.iCurrentStep == GuideCommon.STRENGTH_SECOND_MSG)
            {
                LocalData.instance.SetBoolValue("New_Guide_Player", true);
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.STRENGTH_SECOND_MSG);
            }        //新手引导
            else if (data.level_damage == 1 && data.type == 1 && GuideCommon.iCurrentStep == GuideCommon.STRENGTH_SECOND_MSG)
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.STRENGTH_SECOND_MSG);
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.STRENGTH_MATERIAL);
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.BATLE_SELECT_TIP);
            }
            // During BATLE_TEAM_MSG the message adds the material guide text and passes an empty
            // cancel label. Otherwise a normal OK/Cancel prompt is shown. In both cases OK
            // switches to view 9 and plays the click sound.
            if (GuideCommon.iCurrentStep == GuideCommon.BATLE_TEAM_MSG)
            {
                string str = string.Format(StringUtil.TANK_STRE_MAT, mConsumeItem.ItemName) + StringUtil.TANK_MATERIAL_GUIDE;
                Dialog.ShowMessage(str, StringUtil.TITLE, (state) =>
                {
                    if (state == DialogState.Ok)
                    {
                        Notice.OnSwitchToView.Fire(9);
                        AudioManager.instance.Play("Hub_Click", false);
                    }
                }, StringUtil.OK, string.Empty);
            }   //正常提示
            else
            {
                Dialog.ShowMessage(string.Format(StringUtil.TANK_STRE_MAT, mConsumeItem.ItemName), StringUtil.TITLE, (state) =>
                {
                    if (state == DialogState.Ok)
                    {
                        Notice.OnSwitchToView.Fire(9);
                        AudioManager.instance.Play("Hub_Click", false);
                    }
                }, StringUtil.OK, StringUtil.CANCEL);
            }
            
            // Returning here means no upgrade request is sent without enough materials.
            return;
        }
        //金币不足
        if (!PlayerData.instance.IsEnoughCoin(iStrenghtCoin))
        {
            return;
        }
        if (mTank != null)
        {
            // A waiting dialog is shown first, then the request is sent. pos is the part enum
            // value and num is always 1.
            Dialog.ShowWaiting(string.Empty, 10f);
            OzNet.Client.OzTcpClient.instance.SendMsg(new game_common.net_msg.MsgUpBlueprintQuality() { type = mTank.Type, pos = (int)mCurrentType, itemid = mConsumeItem.ItemId, num = 1 });
           
        }
        else
        {
            // This branch is reached only when no tank is set. The alert formats the item name
            // with a count of 1.
            Dialog.Alert(string.Format(StringUtil.UPGRDE_MATERIAL_NOT_ENOUGH, mConsumeItem.ItemName, 1));
        }
    }

    private void OnClickUpgradePartAction()
    {
        // The upgrade button shares the make-tank logic and checks.
        OnClickMakeTankAction();
    }

    public void Visiable()
    {
        base.Visiable();
    }

    public void UnVisiable()
    {
        base.UnVisiable();
    }

    private void OnBagItemUpdate()
    {
        // The view refreshes only while a tank is set and the view is visible, so hidden views
        // skip config and bag lookups.
        if (mTank != null && IsVisiable)
        {
            UpdateMaterial(mTank, mCurrentType);
        }
    }

    /// <summary>
    /// Each case reads the part's level. Below level 8 it looks up the upgrade config keyed
    /// tank.Type * 100 + level; for example, tank type 3 at damage level 2 reads key 302. The case
    /// then caches the item, needed count, owned count and coin cost. At level 8 or above the cache
    /// is zeroed and bIsMax is set.
    /// </summary>
    private void UpdateMaterial(Tank tank, TankPartType type)
    {
        TankBlueprintData blueprintInfo = tank.GetNetObject() as TankBlueprintData;
        int level = 1;
        string str = "{0}";
        bIsMax = false;
        switch(type)
        {
            case TankPartType.PaoGuan:
                if (blueprintInfo.level_damage < 8)
                {
                    UpDamageConfig damageConfig = UpDamageConfig.ReadConfigItem(tank.Type * 100 + blueprintInfo.level_damage);
                    mConsumeItem = ConsumeItemConfig.ReadConfigItem(damageConfig.RequireItem);
                    iNeedNum = damageConfig.ItemNum;
                    iHasNum = PlayerData.instance.HasBagItemNum(damageConfig.RequireItem);
                    iStrenghtCoin = damageConfig.MakeCoin;
                }
                else
                {
                    // This clear is overwritten further down. At max level both counts are 0, so 0
                    // <= 0 takes the outline branch and the label ends up as "0/0".
                    MaterialNum.text = string.Empty;
                    iHasNum = 0;
                    iNeedNum = 0;
                    iStrenghtCoin = 0;
                    bIsMax = true;
                }
                // The icon is tinted with the GameUtil.TANK_LEVEL entry indexed by the part's
                // current level.
                NGUITools.ApplySpriteColor(PartIcon.gameObject, GameUtil.TANK_LEVEL[blueprintInfo.level_damage]);
                level = blueprintInfo.level_damage;
                break;
            case TankPartType.PaoTa:
                if (blueprintInfo.level_reload_cd < 8)
                {
                    UpReloadConfig reloadConfig = UpReloadConfig.ReadConfigItem(tank.Type * 100 + blueprintInfo.level_reload_cd);
                    mConsumeItem = ConsumeItemConfig.ReadConfigItem(reloadConfig.RequireItem);
                    iNeedNum = reloadConfig.ItemNum;
                    iHasNum = PlayerData.instance.HasBagItemNum(reloadConfig.RequireItem);
                    iStrenghtCoin = reloadConfig.MakeCoin;
                }
                else
                {
                    MaterialNum.text = string.Empty;
                    iHasNum = 0;
                    iNeedNum = 0;
                    iStrenghtCoin = 0;
                    bIsMax = true;
                }
                NGUITools.ApplySpriteColor(PartIcon.gameObject, GameUtil.TANK_LEVEL[blueprintInfo.level_reload_cd]);
                level = blueprintInfo.level_reload_cd;
                break;
            case TankPartType.ZhuangJia:
                if (blueprintInfo.level_maxhp < 8)
                {
                    UpMaxhpConfig maxhpConfig = UpMaxhpConfig.ReadConfigItem(tank.Type * 100 + blueprintInfo.level_maxhp);
                    mConsumeItem = ConsumeItemConfig.ReadConfigItem(maxhpConfig.RequireItem);
                    iNeedNum = maxhpConfig.ItemNum;
                    iHasNum = PlayerData.instance.HasBagItemNum(maxhpConfig.RequireItem);
                    iStrenghtCoin = maxhpConfig.MakeCoin;
                }
                else
                {
                    MaterialNum.text = string.Empty;
                    iHasNum = 0;
                    iNeedNum = 0;
                    iStrenghtCoin = 0;
                    bIsMax = true;
                }
                NGUITools.ApplySpriteColor(PartIcon.gameObject, GameUtil.TANK_LEVEL[blueprintInfo.level_maxhp]);
                level = blueprintInfo.level_maxhp;
                break;
            case TankPartType.YingQin:
                if (blueprintInfo.level_speed_move < 8)
                {
                    UpSpeedMoveConfig speedConfig = UpSpeedMoveConfig.ReadConfigItem(tank.Type * 100 + blueprintInfo.level_speed_move);
                    mConsumeItem = ConsumeItemConfig.ReadConfigItem(speedConfig.RequireItem);
                    iNeedNum = speedConfig.ItemNum;
                    iHasNum = PlayerData.instance.HasBagItemNum(speedConfig.RequireItem);
                    iStrenghtCoin = speedConfig.MakeCoin;
                }
                else
                {
                    MaterialNum.text = string.Empty;
                    iHasNum = 0;
                    iNeedNum = 0;
                    iStrenghtCoin = 0;
                    bIsMax = true;
                }
                NGUITools.ApplySpriteColor(PartIcon.gameObject, GameUtil.TANK_LEVEL[blueprintInfo.level_speed_move]);
                level = blueprintInfo.level_speed_move;
                break;
        }
        // The frame sprite is named by level; level 3 gives "Parts/PLevel3". level stays 1 if the
        // type matches no case.
        PartSelect.spriteName = "Parts/PLevel" + level;
        // [FF0000]...[-] is NGUI color markup. With 2 owned and 5 needed, the label reads red
        // "2/5" with no outline effect.
        if (iNeedNum <= iHasNum)
        {
            MaterialNum.effectStyle = UILabel.Effect.Outline;
        }
        else
        {
            str = "[FF0000]{0}[-]";
            MaterialNum.effectStyle = UILabel.Effect.None;
        }
        MaterialNum.text = string.Format(str, iHasNum.ToString() + "/" + iNeedNum.ToString());
        // The coin cost is widened to long before comparing it with the player's coin count. It
        // turns red only when the cost exceeds that count.
        if (iStrenghtCoin > (long)PlayerData.instance.playerInfo.coinnum)
        {
            str = "[FF0000]{0}[-]";
        }
        else
        {
            str = "{0}";
        }
        UnlockCost.text = string.Format(str, iStrenghtCoin.ToString());
        // The strengthen toggle is on for every part that can still be upgraded.
        ToggleStrenght.value = !bIsMax;
    }

    /// <summary>
    /// The tank and type are stored even when tank is null, but the widgets are refreshed only for
    /// a non-null tank.
    /// </summary>
    public void Set(Tank tank, TankPartType type)
    {
        mTank = tank;
        mCurrentType = type;
        if (tank != null)
        {
            BlueprintTankBaseInfo config = tank.GetConfig() as BlueprintTankBaseInfo;
            TankName.text = config.Name;

            TankBlueprintData BlueprintData = tank.GetNetObject() as TankBlueprintData;
            // EqInfo is looked up by the part enum value. The description text then comes from its
            // field named "P" plus the part level; level 3 reads field P3.
            EqInfo eqConfig = EqInfo.ReadConfigItem((int)type);
            System.Reflection.FieldInfo fieldInfo = null;
            int upnumberLevel = 0;

            switch (type)
            {
                case TankPartType.PaoGuan:
                    // The reflected field is looked up only below level 8, so a maxed part gets an
                    // empty description. The upgrade config is still read at every level for
                    // upnumberLevel.
                    if (BlueprintData.level_damage < 8)
                    {
                        fieldInfo = typeof(EqInfo).GetField("P" + BlueprintData.level_damage);
                    }
                    UpDamageConfig damageConfig = UpDamageConfig.ReadConfigItem(tank.Type * 100 + BlueprintData.level_damage);
                    upnumberLevel = damageConfig.UpAttribute;
                    break;
                case TankPartType.ZhuangJia:
                    if (BlueprintData.level_maxhp < 8)
                    {
                        fieldInfo = typeof(EqInfo).GetField("P" + BlueprintData.level_maxhp);
                    }
                    UpMaxhpConfig maxhpConfig = UpMaxhpConfig.ReadConfigItem(tank.Type * 100 + BlueprintData.level_maxhp);
                    upnumberLevel = maxhpConfig.UpAttribute;
                    break;
                case TankPartType.YingQin:
                    if (BlueprintData.level_speed_move < 8)
                    {
                        fieldInfo = typeof(EqInfo).GetField("P" + BlueprintData.level_speed_move);
                    }
                    UpSpeedMoveConfig SpeedConfig = UpSpeedMoveConfig.ReadConfigItem(tank.Type * 100 + BlueprintData.level_speed_move);
                    upnumberLevel = SpeedConfig.UpAttribute;
                    break;
                case TankPartType.PaoTa:
                    if (BlueprintData.level_reload_cd < 8)
                    {
                        fieldInfo = typeof(EqInfo).GetField("P" + BlueprintData.level_reload_cd);
                    }
                    UpReloadConfig reloadConfig = UpReloadConfig.ReadConfigItem(tank.Type * 100 + BlueprintData.level_reload_cd);
                    upnumberLevel = reloadConfig.UpAttribute;
                    break;
                default:
                    break;
            }
            if (eqConfig != null && fieldInfo != null)
            {
                // The text is the EqInfo value followed by a green "( name+bonus)".
                // PropertyNameIndex is indexed by enum value minus 1, so it assumes part enum
                // values start at 1.
                TankDescription.text = fieldInfo.GetValue(eqConfig).ToString() + "[00FF00]( " + PropertyItem.PropertyNameIndex[(int)type - 1] + "+" + upnumberLevel.ToString() + ")[-]";
            }
            else
            {
                TankDescription.text = string.Empty;
            }
            // Both sprites are named by the part enum value; value 2 gives "Icon/Part2" and
            // "SPart2".
            PartIcon.spriteName = "Icon/Part" + (int)type;
            TartgetIcon.spriteName = "SPart" + (int)type;
            // UpdateMaterial refreshes the cache that the click handler relies on.
            UpdateMaterial(tank, type);

            //更新单个零件
            PartItem.Set(BlueprintData, type);
            TankProperty.Set(tank, type);
            PartProperty.Set(tank, type);

            // Later Set calls do not overwrite the snapshot, so UpdateBlueprintInfo compares
            // against the data it last stored.
            if (mBlueprintdata == null)
            {
                mBlueprintdata = BlueprintData;
            }
            
        }
    }

    //属性提升后刷新属性
    public void UpdateBlueprintInfo(TankBlueprintData data)
    {
        if (mTank == null || data == null) return;

        // This call must come before mBlueprintdata is replaced, because it compares the old
        // snapshot with the new data.
        CheckTankLevelUp(data);
        mBlueprintdata = data;

        int number = 0; //属性加成百分比
        Color color = Color.white;
        // The floating text icon is chosen by part; part value 1 gives "Parts/SEffect1".
        string iconName = "Parts/SEffect" + (int)mCurrentType;
        switch (mCurrentType)
        {
            case TankPartType.PaoGuan:
                // Each case reads the bonus from the config row for the new level, along with a
                // fixed color per part.
                UpDamageConfig damageConfig = UpDamageConfig.ReadConfigItem(mTank.Type * 100 + data.level_damage);
                number = damageConfig.UpAttribute;
                color = new Color(0.8784314f, 0.49411765f, 0f);
                break;
            case TankPartType.ZhuangJia:
                UpMaxhpConfig maxhpConfig = UpMaxhpConfig.ReadConfigItem(mTank.Type * 100 + data.level_maxhp);
                number = maxhpConfig.UpAttribute;
                color = new Color(0f, 0.8f, 1f);
                break;
            case TankPartType.YingQin:
                UpSpeedMoveConfig SpeedConfig = UpSpeedMoveConfig.ReadConfigItem(mTank.Type * 100 + data.level_speed_move);
                number = SpeedConfig.UpAttribute;
                color = new Color(0f, 1f, 0.28235295f);
                break;
            case TankPartType.PaoTa:
                UpReloadConfig reloadConfig = UpReloadConfig.ReadConfigItem(mTank.Type * 100 + data.level_reload_cd);
                number = reloadConfig.UpAttribute;
                color = new Color(1f, 0.21176471f, 0f);
                break;
            default:
                break;
        }
        //因为提升后属性刷新为0的，要屏蔽下
        if (number > 0)
        {
            EffectManager.instance.ShowTextEffect(iconName, number.ToString(), color);
        }
        // Fired after every refresh, even when no bonus text is shown.
        Notice.OnStrengthTankPart.Fire();
    }

    private void CheckTankLevelUp(TankBlueprintData data)
    {
        if (mBlueprintdata != null)
        {
            // The tank's overall level is the lowest of its four part levels. For example, old
            // levels 3,2,2,4 give 2. New levels 3,3,2,4 still give 2, so nothing is shown; new
            // levels 3,3,3,4 give 3, which calls ShowTankLevelUp(2, 3).
            int minLevel = Mathf.Min(new[] { mBlueprintdata.level_damage, mBlueprintdata.level_maxhp, mBlueprintdata.level_reload_cd, mBlueprintdata.level_speed_move });
            int currentLevel = Mathf.Min(new[] { data.level_damage, data.level_maxhp, data.level_reload_cd, data.level_speed_move });
            if (minLevel < currentLevel)
            {
                EffectManager.instance.ShowTankLevelUp(minLevel, currentLevel);
            }
        }
    }
}
