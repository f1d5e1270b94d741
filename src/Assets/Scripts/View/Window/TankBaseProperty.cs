/*
 * Fills a tank stats panel from either an owned tank (TankData) or a garage candidate (Garage):
 * name, combat value, one PropertyItem per property type and the skill items. Property items get
 * types counted from 1 by array position. Each skill item is set from the SkillDataPool entry at
 * the same index, so the pool needs at least as many entries as Skills. Passing null to either
 * overload blanks the name, shows a combat value of 0 and zeroes every skill value, and the null
 * is still passed on to the property items.
 */
using UnityEngine;
using OzNet.Client;
using game_common.net_msg;

public class TankBaseProperty : MonoBehaviour
{
    [SerializeField]
    private UILabel Name;

    [SerializeField]
    private UISprite Level;

    [SerializeField]
    private UILabel Combat;

    [SerializeField]
    private PropertyItem[] Propertys;

    [SerializeField]
    private TankSkillItem[] Skills;

    /// <summary>
    /// 坦克信息
    /// </summary>
    /// <param name="data"></param>
    public void Set(TankData data)
    {
        if(data != null)
        {
            BlueprintTankBaseInfo config = BlueprintTankBaseInfo.ReadConfigItem(data.type);
            Name.text = config.Name;
            Combat.text = data.realfighting_value.ToString();
            PropertyItem pro;
            int type = 0;
            for(int i = 0, length = Propertys.Length; i < length; i ++)
            {
                pro = Propertys[i];
                // Propertys[0] gets type 1, Propertys[1] type 2, and so on, so the inspector order
                // must follow the PropertyType values.
                type = i + 1;
                pro.Set(data, (PropertyItem.PropertyType)type);
            }
            TankSkillItem skill;
            SkillObject skillData;
            for(int i = 0, length = Skills.Length; i < length; i ++)
            {
                skill = Skills[i];
                skillData = SkillDataPool.SkillData[i];
                // Skill type 1 shows the tank's miss rate and every other type its crit rate,
                // truncated to int.
                if(skillData.Type == 1)
                {
                    skillData.Value = (int)data.miss_rate;
                }
                else
                {
                    skillData.Value = (int)data.crit_rate;
                }
                skill.Set(skillData);
            }
            if(Level != null)
            {
                NGUITools.SetActive(Level.gameObject, true);
                Level.spriteName = "Parts/TankLevel" + data.quality;
            }
        }
        else
        {
			Name.text = string.Empty;
            if(Level != null)
            {
				Level.spriteName = "Parts/TankLevel" + 1;
            }
			Combat.text = "0";
			PropertyItem pro;
			int type = 0;
			for(int i = 0, length = Propertys.Length; i < length; i ++)
			{
				pro = Propertys[i];
				type = i + 1;
				pro.Set(data, (PropertyItem.PropertyType)type);
			}
		
			if(Level != null)
			{
				NGUITools.SetActive(Level.gameObject, false);
			}
			TankSkillItem skill;
			SkillObject skillData;
			for(int i = 0, length = Skills.Length; i < length; i ++)
			{
				skill = Skills[i];
				skillData = SkillDataPool.SkillData[i];
				skillData.Value = 0;
				skill.Set(skillData);
			}
        }
    }

    /// <summary>
    /// 待选坦克信息
    /// </summary>
    /// <param name="data"></param>
    public void Set(Garage data)
    {
        if (data != null)
        {
            BlueprintTankBaseInfo config = BlueprintTankBaseInfo.ReadConfigItem(data.Type);
            Name.text = config.Name;
			int level = 1;

            string[] maxHp, damage, reload;
            BlueprintTankBaseInfo tank = BlueprintTankBaseInfo.ReadConfigItem(data.Type);
            maxHp = tank.MaxHp.Split(new char[] { ',' });
            damage = tank.Damage.Split(new char[] { ',' });
            reload = tank.ReloadCd.Split(new char[] { ',' });
            // Combat is the first max HP value times the first damage value divided by the second
            // reload value, using integer division, so 1000 and 50 over 5 give 10000. ReloadCd
            // needs at least two comma-separated entries, and every value used must parse as an
            // int.
            Combat.text = (int.Parse(maxHp[0]) * int.Parse(damage[0]) / int.Parse(reload[1])).ToString();
			
			// This overload leaves the Level sprite as it was.
			PropertyItem pro;
			int type = 0;
			for(int i = 0, length = Propertys.Length; i < length; i ++)
			{
				pro = Propertys[i];
				type = i + 1;
				pro.Set(data, (PropertyItem.PropertyType)type);
			}
			TankSkillItem skill;
			SkillObject skillData;
			for(int i = 0, length = Skills.Length; i < length; i ++)
			{
				skill = Skills[i];
				skillData = SkillDataPool.SkillData[i];
				// Candidates show zero for both skill kinds.
				if(skillData.Type == 1)
				{
					skillData.Value = (int)0;
				}
				else
				{
					skillData.Value = (int)0;
				}
				skill.Set(skillData);
			}
        }
        else
        {
            Name.text = string.Empty;
            Combat.text = "0";
			PropertyItem pro;
			int type = 0;
			for(int i = 0, length = Propertys.Length; i < length; i ++)
			{
				pro = Propertys[i];
				type = i + 1;
				pro.Set(data, (PropertyItem.PropertyType)type);
			}
			TankSkillItem skill;
			SkillObject skillData;
			for(int i = 0, length = Skills.Length; i < length; i ++)
			{
				skill = Skills[i];
				skillData = SkillDataPool.SkillData[i];
				skillData.Value = 0;
				skill.Set(skillData);
			}
        }
    }
}
