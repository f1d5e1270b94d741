/*
 * A clickable tile for one tank part. Set reads the part's level from blueprint data, then shows
 * its letter grade, name and level sprite, plus a glow at the top level. It also shows an enough
 * or not-enough effect by comparing bag count with the upgrade config's requirement. A click
 * advances the matching tutorial steps and fires the part selection events. PartLevelToString is
 * also used by TankPartProperty for grade letters.
 */
using game_common.net_msg;
using UnityEngine;

public class TankPartItme : MonoBehaviour
{
    [SerializeField]
    private UILabel Level;

    [SerializeField]
    private UISlider Progress;

    [SerializeField]
    private UISprite PartSprite;

    [SerializeField]
    private UILabel PartName;

    [SerializeField]
    private GameObject Effect;

    [SerializeField]
    private GameObject EffectEnough;

    [SerializeField]
    private GameObject EffectNotEnough;

    /// <summary>
    /// Both are stored by Set; OnClick does nothing until blueprint data is set.
    /// </summary>
    private TankPartType mType;
    private TankBlueprintData mBlueprintData;

    /// <summary>
    /// Eight grades in ascending order: level 1 is "D" and level 8 is "R".
    /// </summary>
    public static string[] LevelList = new string[] { "D", "C", "B", "A", "S", "SS", "SSS", "R" };

    private void Awake()
    {
    }

    //蓝图服务器协议
    public void Set(TankBlueprintData blueprintData, TankPartType type)
    {
        int partLevel = 1;
        int needItemNumber = 0;
        int currentItemNumber = 0;
        switch (type)
        {
            case TankPartType.PaoGuan:
                Level.text = PartLevelToString(blueprintData.level_damage);
                // The config key is blueprint type * 100 + part level, the same scheme
                // TankMakeview uses.
                UpDamageConfig damageConfig = UpDamageConfig.ReadConfigItem(blueprintData.type * 100 + blueprintData.level_damage);
                //假数据
                Progress.value = 0f;
                ConsumeItemConfig DamageConsumeItem = ConsumeItemConfig.ReadConfigItem(damageConfig.RequireItem);
                needItemNumber = damageConfig.ItemNum;
                currentItemNumber = PlayerData.instance.HasBagItemNum(damageConfig.RequireItem);
                partLevel = blueprintData.level_damage;
                // Part names come from Part.PART_NAME: index 1 for PaoGuan, 4 for PaoTa, 2 for
                // ZhuangJia and 3 for YingQin.
                PartName.text = Part.PART_NAME[1];
                break;
            case TankPartType.PaoTa:
                Level.text = PartLevelToString(blueprintData.level_reload_cd);
                UpReloadConfig reloadConfig = UpReloadConfig.ReadConfigItem(blueprintData.type * 100 + blueprintData.level_reload_cd);
                //假数据
                Progress.value = 0f;
                ConsumeItemConfig ReloadConsumeItem = ConsumeItemConfig.ReadConfigItem(reloadConfig.RequireItem);
                needItemNumber = reloadConfig.ItemNum;
                currentItemNumber = PlayerData.instance.HasBagItemNum(reloadConfig.RequireItem);

                partLevel = blueprintData.level_reload_cd;
                PartName.text = Part.PART_NAME[4];
                break;
            case TankPartType.ZhuangJia:
                Level.text = PartLevelToString(blueprintData.level_maxhp);
                UpMaxhpConfig maxhpConfig = UpMaxhpConfig.ReadConfigItem(blueprintData.type * 100 + blueprintData.level_maxhp);
                //假数据
                Progress.value = 0f;
                ConsumeItemConfig MaxHpConsumeItem = ConsumeItemConfig.ReadConfigItem(maxhpConfig.RequireItem);
                needItemNumber = maxhpConfig.ItemNum;
                currentItemNumber = PlayerData.instance.HasBagItemNum(maxhpConfig.RequireItem);
                partLevel = blueprintData.level_maxhp;
                PartName.text = Part.PART_NAME[2];
                break;
            case TankPartType.YingQin:
                Level.text = PartLevelToString(blueprintData.level_speed_move);
                UpSpeedMoveConfig speedConfig = UpSpeedMoveConfig.ReadConfigItem(blueprintData.type * 100 + blueprintData.level_speed_move);
                //假数据
                Progress.value =0f;
                ConsumeItemConfig SpeedConsumeItem = ConsumeItemConfig.ReadConfigItem(speedConfig.RequireItem);
                needItemNumber = speedConfig.ItemNum;
                currentItemNumber = PlayerData.instance.HasBagItemNum(speedConfig.RequireItem);
                partLevel = blueprintData.level_speed_move;
                PartName.text = Part.PART_NAME[3];
                break;
        }
        // If the type matched no case, the type and data are still stored, and the level sprite
        // falls back to level 1 with a zero requirement.
        mType = type;
        mBlueprintData = blueprintData;
        PartSprite.spriteName = "Parts/Level" + partLevel;
        if (partLevel > 7)          //如果是R级别零件，需要开启光效
        {
            NGUITools.SetActive(Effect, true);
        }
        else
        {
            NGUITools.SetActive(Effect, false);
        }
        // The material effects are optional, and both must be assigned for either to change.
        if (EffectEnough != null && EffectNotEnough != null)
        {
            // With a zero requirement, 0 <= owned always shows the enough effect.
            if (needItemNumber <= currentItemNumber)    //材料充足，显示充足特效，不充足时，显示不充足的特效
            {
                NGUITools.SetActive(EffectEnough, true);
                NGUITools.SetActive(EffectNotEnough, false);
            }
            else
            {
                NGUITools.SetActive(EffectEnough, false);
                NGUITools.SetActive(EffectNotEnough, true);
            }
        }
    }

    /// <summary>
    /// Called through NGUI's OnClick message. At step SELECT_PART_MSG the click only completes that
    /// step and returns without selecting the part.
    /// </summary>
    private void OnClick()
    {
        if (mBlueprintData != null)
        {
            if (GuideCommon.iCurrentStep == GuideCommon.SELECT_PART_MSG)     //选择了零件
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.SELECT_PART_MSG);
                return;
            }
            if (GuideCommon.iCurrentStep == GuideCommon.SELECT_ONE_PART_MSG)   //强化一次后返回
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.SELECT_ONE_PART_MSG);
            }

            //并且是第一次回调到这里，不是最主要的步骤所回调的
            if (GuideCommon.iCurrentStep == GuideCommon.CONTINUE_SET_PART)          //完成了长炮的强化
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.CONTINUE_SET_PART);
            }

            // A pending temporary step is completed once and then reset to 0, so a later click
            // does not fire it again.
            if (GuideCommon.iTempStep == GuideCommon.SELECT_ONE_PART_MSG || GuideCommon.iTempStep == GuideCommon.CONTINUE_SET_PART)
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.iTempStep);
                GuideCommon.iTempStep = 0;
            }

            // Every click that gets past the tutorial return selects this part, just as the
            // overview's name buttons do.
            Notice.OnSelectTank.Fire((int)mType, PartType.Part);
            Notice.OnSelectSpecialPart.Fire(mType);
        }
    }

    /// <summary>
    /// The input is clamped to 1..8 before indexing LevelList: 0 gives "D", 3 gives "B" and 12
    /// gives "R".
    /// </summary>
    public static string PartLevelToString(int Level)
    {
        Level = Mathf.Clamp(Level, 1, 8);
        return LevelList[Level - 1];
    }
}
