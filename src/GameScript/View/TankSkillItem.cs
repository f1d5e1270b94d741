/*
 * SkillObject carries one tank skill's data, with name and description tables indexed by skill
 * type. TankSkillItem shows such a skill as an icon and name, and marks it unlocked when its value
 * is positive. A pressed item shows a tooltip that closes on release.
 */
using System;
using UnityEngine;

public class SkillObject
{
    public int Type;
    public string Name;
    public int Value;
    public string LockLevel;
    public string Description;
    public bool IsUnlock;
    //数组从1开始
    public static readonly string[] SkillName = new[] { string.Empty, "防御", "穿甲" };
    /// <summary>
    /// Each description has a {0} slot for a highlighted chance value. Index 0 is empty, matching
    /// SkillName.
    /// </summary>
    public static readonly string[] SkillDesc = new[] { string.Empty, "有[FFFF00]{0}[-]概率使敌方的攻击无法击穿自身的装甲 ", "在精确瞄准模式下瞄准要害有[FFFF00]{0}[-]概率对敌人造成重创" };
}

public class TankSkillItem : MonoBehaviour
{
    public enum SkillType
    {
        Locked = 0,
        UnLock = 1,
    }

    [SerializeField]
    private UISprite SkillIcon;

    [SerializeField]
    private UILabel SkillValue;

    private SkillObject mSkillData;

    private void Awake()
    {
        UIEventListener.Get(gameObject).onPress = OnPressSkillItem;
    }

    public void Set(SkillObject data)
    {
        // Set writes IsUnlock back into the passed object, so the caller and the tooltip see the
        // same unlock state.
        mSkillData = data;
        if (mSkillData != null)
        {
            NGUITools.SetActive(SkillIcon.gameObject, true);
            SkillIcon.spriteName = "Parts/Skill" + mSkillData.Type;
            if (mSkillData.Value > 0)
            {
                mSkillData.IsUnlock = true;
            }
            else
            {
                mSkillData.IsUnlock = false;
            }
            // data.Type indexes SkillName, so only types 1 and 2 have names; other values throw.
            SkillValue.text = SkillObject.SkillName[data.Type];
            if (mSkillData.IsUnlock)
            {
                SkillIcon.color = Color.white;
            }
            else
            {
                // A value of 0 or less leaves the icon black.
                SkillIcon.color = Color.black;
            }
        }
        else
        {
            // With no skill, the icon is hidden and the text cleared. A press then shows nothing,
            // but a release still closes any tooltip.
            NGUITools.SetActive(SkillIcon.gameObject, false);
            SkillValue.text = string.Empty;
        }
    }

    private void OnPressSkillItem(GameObject go,bool press)
    {
        if (press)
        {
            if (mSkillData != null)
            {
                TooltipLogicControl.instance.ShowSkillItemTip(mSkillData);
            }
        }
        else
        {
            TooltipLogicControl.instance.ClosTooltip();
        }
    }
}
