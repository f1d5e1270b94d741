/*
 * Fills one row of a participant list from a GuildMember, showing its name, a tank icon and its
 * fighting capacity with State hidden. Clear blanks the row, sets the capacity to "0" and shows
 * State instead.
 */
using UnityEngine;
using game_common.net_msg;
/********************************************
 * 武斗大会参赛名单
 * *****************************************/
public class LegionPostItem : MonoBehaviour 
{
    /// <summary>
    /// 名称
    /// </summary>
    [SerializeField]
    private UILabel Name;
    /// <summary>
    /// 坦克
    /// </summary>
    [SerializeField]
    private UISprite Tank;
    /// <summary>
    /// 战斗力
    /// </summary>
    [SerializeField]
    private UILabel Combat;
    /// <summary>
    /// 状态
    /// </summary>
    [SerializeField]
    private UnityEngine.GameObject State;

    public void Set(GuildMember member)
    {

        // A null member leaves the row exactly as it was, so callers wanting an empty row must
        // call Clear.
        if (member != null)
        {
            Name.text = member.name;
            // The sprite name is built from the tank type, so a tank_type of 3 gives
            // "Icon/Tank_3".
            Tank.spriteName = "Icon/Tank_"+member.tank_type;
            Combat.text = member.fighting_capacity.ToString();

            NGUITools.SetActive(State, false);
        }
    }

    public void Clear()
    {
        Name.text = string.Empty;
        Tank.spriteName = string.Empty;
        Combat.text = "0";
        NGUITools.SetActive(State, true);

    }
}
