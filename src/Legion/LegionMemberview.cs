/******************************************************************
 * 公会成员视图
 * ****************************************************************/
using UnityEngine;
using game_common.net_msg;

/// <summary>
/// Shows the guild member list. The local player goes into the separate PersonView and everyone
/// else into the grid. It also relays drag state between rows so only one row stays open at a time.
/// </summary>
public class LegionMemberview : BaseUIControl
{

    [SerializeField]
    private CustomGrid Grid;

    [SerializeField]
    private CustomScrollView ScrolView;
    [SerializeField]
    private OffsetFadeWindow mFadeWindow;

    [SerializeField]
    private LegionMemberItem PersonView;
    /// <summary>
    /// 军团数据
    /// </summary>
    private GuildData mGuildData;
    /// <summary>
    /// 组件数据项
    /// </summary>
    private GridItem[] mGridItems;
    /// <summary>
    /// 军团成员数据列表
    /// </summary>
    private GuildMember[] mMemberList;

    private void Awake()
    {
        base.Awake();
        ScrolView.onDragFinished += OnDragChanged;
        mFadeWindow.OnFadeFinishCallback = OnFadeFinish;
        // Starts hidden. With the fade window not in its Showing phase, this hides immediately
        // through the base class.
        UnVisiable();
    }
    /// <summary>
    /// 拖拽结束
    /// </summary>
    private void OnDragChanged()
    {
        // When a scroll drag ends, every row is re-enabled and any open row slides shut.
        foreach (var item in Grid.CellList)
        {
            (item as LegionMemberItem).SetDragEnable(true);
        }
    }

    /// <summary>
    /// 拖拽回调
    /// </summary>
    /// <param name="drag"></param>
    /// <param name="from"></param>
    private void OnDragChanged(bool drag, LegionMemberItem from)
    {
        foreach (var item in Grid.CellList)
        {
            var memberItem = item as LegionMemberItem;
            if (memberItem == from)
            {
                continue;
            }

            // Applies the state from the row that changed to all other rows, so opening one row
            // closes the rest.
            memberItem.SetDragEnable(drag);                        
        }
    }



    public void Set(GuildData guildData)
    {
        mGuildData = guildData;

        if (guildData != null)
        {
            mMemberList = guildData.member.ToArray();
            BetterList<GuildMember> list = new BetterList<GuildMember>();
            list.AddRange(mMemberList);
            // Sorts by offline_time ascending, so online members (0) come first, followed by those
            // whose last-offline timestamp is oldest.
            list.Sort(
                delegate(GuildMember left, GuildMember right)
                {
                    return left.offline_time.CompareTo(right.offline_time);
                });
           
           
            mMemberList = list.ToArray();

            Grid.ClearItem();
            foreach (var item in mMemberList)
            {
                if (item.playerid == PlayerData.instance.playerId)
                {
                    PersonView.SetData(item);
                    continue;
                }
                Grid.AddItem(item);
            }

            // Callbacks are attached after the grid is rebuilt, so each new row reports to this
            // view.
            foreach (LegionMemberItem item in Grid.CellList)
            {
                item.OnDragEableCallback = OnDragChanged;
            }

        }
    }


    private int OnSortGuildSummary(GuildMember item1, GuildMember item2)
    {
        // Orders members by a culture-sensitive comparison of their names.
        return item1.name.CompareTo(item2.name);
    }

    private void OnFadeFinish()
    {
        // The base hide is deferred to the end of the fade-out, so the panel stays visible while
        // it animates.
        if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Hidden)
        {
            base.UnVisiable();
        }
    } 

    public void Visiable()
    {
        base.Visiable();
        if (!IsVisiable)
        {
            mFadeWindow.Fade(true, DialogFadeType.FromLeft);
        }
    }

    public void UnVisiable()
    {
        // While the panel is showing, hiding only starts the fade-out, and OnFadeFinish completes
        // it. Otherwise the panel hides at once.
        if (mFadeWindow != null && mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Showing)
        {
            mFadeWindow.Fade(false, DialogFadeType.FromLeft);
        }
        else
        {
            base.UnVisiable();
        }

        
    }

  
}
