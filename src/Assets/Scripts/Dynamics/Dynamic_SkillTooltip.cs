/*
 * Fills a skill tooltip from a SkillObject: its Type picks the icon sprite, the name and the
 * description template. When the skill is unlocked, the template's argument gets the Value with a
 * percent sign, so 15 becomes 15%; when it is locked, the argument is an empty string.
 */
using UnityEngine;
using game_common.net_msg;

public class SkillTooltip : DynamicComponent
{
    private UISprite dynamic_Icon;

    private UILabel dynamic_Name;

    private UILabel dynamic_Description1;

    private UILabel dynamic_Description2;

    public void Set(SkillObject data)
    {
        dynamic_Icon.spriteName = "Parts/Skill" + data.Type;
        dynamic_Icon.MakePixelPerfect();

        dynamic_Name.text = SkillObject.SkillName[data.Type];
        dynamic_Name.color = GameUtil.TANK_LEVEL[3];

        if(data.IsUnlock)
        {
            dynamic_Description1.text = StringUtil.SKILL_UNLOCK;
            dynamic_Description2.text = string.Format(SkillObject.SkillDesc[data.Type], data.Value + "%");
        }
        else
        {
            dynamic_Description1.text = StringUtil.SKILL_LOCK;
            dynamic_Description2.text = string.Format(SkillObject.SkillDesc[data.Type], string.Empty);
        }
    }
}
