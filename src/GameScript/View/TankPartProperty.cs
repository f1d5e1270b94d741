/*
 * Shows one part's next grade and upgrade progress. Set reads the part's level and progress
 * counter from blueprint data. It shows the next grade letter, or "--" past the last grade, and
 * fills the slider with the progress counter divided by RequireNum from the current level's
 * config. It then tints the icon by level and writes the slider value as a percentage.
 */
using game_common.net_msg;
using UnityEngine;

// 零件属性条
public class TankPartProperty : MonoBehaviour
{
    [SerializeField]
    private UISprite PartIcon;

    [SerializeField]
    private UILabel NextLevel;

    [SerializeField]
    private UISlider Progress;

    [SerializeField]
    private UILabel ProgressText;

    //服务器协议
    public void Set(Tank tank, TankPartType type)
    {
        TankBlueprintData blueprintData = tank.GetNetObject() as TankBlueprintData;
        // The icon sprite is named by part enum value, then tinted by level inside each case.
        PartIcon.spriteName = "Parts/Part" + (int)type;
        int partLevel = 0;
        switch (type)
        {
            case TankPartType.PaoGuan:
                // Next grade is current level + 1 with LevelList holding 8 entries. Level 3 gives
                // 4, shown as "A"; level 8 gives 9, which exceeds 8 and shows "--".
                partLevel = blueprintData.level_damage + 1;
                if (partLevel <= TankPartItme.LevelList.Length)
                {
                    NextLevel.text = TankPartItme.PartLevelToString(partLevel);
                }
                else
                {
                    NextLevel.text = "--";
                }
                // The requirement comes from the config row for the current level, keyed type *
                // 100 + level.
                UpDamageConfig damageConfig = UpDamageConfig.ReadConfigItem(blueprintData.type * 100 + blueprintData.level_damage);
                if (damageConfig.RequireNum != 0)
                {
                    // The 10f and 0.1f cancel, so this is the counter divided by RequireNum in
                    // floating point; 3 of 12 gives 0.25.
                    Progress.value = blueprintData.update_damage * 10f / damageConfig.RequireNum * 0.1f;
                }
                else
                {
                    // A RequireNum of 0 fills the bar instead of dividing by zero.
                    Progress.value = 1f;
                }
                NGUITools.ApplySpriteColor(PartIcon.gameObject, GameUtil.TANK_LEVEL[blueprintData.level_damage]);
                break;
            case TankPartType.PaoTa:
                partLevel = blueprintData.level_reload_cd + 1;
                if (partLevel <= TankPartItme.LevelList.Length)
                {
                    NextLevel.text = TankPartItme.PartLevelToString(partLevel);
                }
                else
                {
                    NextLevel.text = "--";
                }
                UpReloadConfig reloadConfig = UpReloadConfig.ReadConfigItem(blueprintData.type * 100 + blueprintData.level_reload_cd);
                if (reloadConfig.RequireNum != 0)
                {
                    Progress.value = blueprintData.update_reload_cd * 10f / reloadConfig.RequireNum * 0.1f;
                }
                else
                {
                    Progress.value = 1f;
                }
                NGUITools.ApplySpriteColor(PartIcon.gameObject, GameUtil.TANK_LEVEL[blueprintData.level_reload_cd]);
                break;
            case TankPartType.ZhuangJia:
                partLevel = blueprintData.level_maxhp + 1;
                if (partLevel <= TankPartItme.LevelList.Length)
                {
                    NextLevel.text = TankPartItme.PartLevelToString(partLevel);
                }
                else
                {
                    NextLevel.text = "--";
                }
                UpMaxhpConfig maxhpConfig = UpMaxhpConfig.ReadConfigItem(blueprintData.type * 100 + blueprintData.level_maxhp);
                if (maxhpConfig.RequireNum != 0)
                {
                    Progress.value = blueprintData.update_maxhp * 10f / maxhpConfig.RequireNum * 0.1f;
                }
                else
                {
                    Progress.value = 1f;
                }
                NGUITools.ApplySpriteColor(PartIcon.gameObject, GameUtil.TANK_LEVEL[blueprintData.level_maxhp]);
                break;
            case TankPartType.YingQin:
                partLevel = blueprintData.level_speed_move + 1;
                if (partLevel <= TankPartItme.LevelList.Length)
                {
                    NextLevel.text = TankPartItme.PartLevelToString(partLevel);
                }
                else
                {
                    NextLevel.text = "--";
                }
                UpSpeedMoveConfig speedConfig = UpSpeedMoveConfig.ReadConfigItem(blueprintData.type * 100 + blueprintData.level_speed_move);
                if (speedConfig.RequireNum != 0)
                {
                    Progress.value = blueprintData.update_speed_move * 10f / speedConfig.RequireNum * 0.1f;
                }
                else
                {
                    Progress.value = 1f;
                }
                NGUITools.ApplySpriteColor(PartIcon.gameObject, GameUtil.TANK_LEVEL[blueprintData.level_speed_move]);
                break;
        }
        // The label reads back the slider value, so 0.25 is shown as "25.00%".
        ProgressText.text = (Progress.value * 100f).ToString("0.00") + "%";
    }
}
