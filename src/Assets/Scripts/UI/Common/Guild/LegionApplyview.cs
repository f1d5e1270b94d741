/*
 * Shows the list of guild join applications in a fade-in window. Set sorts the applicants and
 * fills the grid, then hooks every LegionApplyItem's slide callback to this view. As a result,
 * opening one row closes the others, and ending a scroll drag closes them all. UnVisiable fades
 * the window out when it is showing. The real hide happens in OnFadeFinish once the fade reaches
 * Hidded.
 */
using game_common.net_msg;
using UnityEngine;

public class LegionApplyview : BaseUIControl
{
	[SerializeField]
	private CustomGrid Grid;
	[SerializeField]
	private OffsetFadeWindow mFadeWindow;
	[SerializeField]
	private CustomScrollView ScrolView;

	private GuildData mGuildData;
	private GuildMember[] mApplyrList;

	void Awake()
	{
		base.Awake();
		// Finishing a scroll drag calls SetDragEnable(true) on every row, closing any row left
		// open.
		ScrolView.onDragFinished += OnDragChanged;
		mFadeWindow.OnFadeFinishCallback = OnFadeFinish;
		UnVisiable();
	}

	void OnDragChanged()
	{
		foreach (LegionApplyItem item in Grid.CellList)
		{
			item.SetDragEnable(true);
		}
	}

	/// <summary>
	/// Passes the flag to every row except the sender; with false, every other open row slides
	/// shut.
	/// </summary>
	void OnDragChanged(bool drag, LegionApplyItem from)
	{
		foreach (LegionApplyItem item in Grid.CellList)
		{
			if (item == from)
			{
				continue;
			}
			item.SetDragEnable(drag);
		}
	}

	public void Set(GuildData guildData)
	{
		mGuildData = guildData;
		if (guildData != null)
		{
			mApplyrList = mGuildData.apply.ToArray();
			BetterList<GuildMember> members = new BetterList<GuildMember>();
			members.AddRange(mApplyrList);
			// Sorts ascending by offline_time; for example, a member with offline_time 0, shown as
			// online, comes before one with any positive value.
			members.Sort(OnSortGuildSummary);
			Grid.ClearItem();
			foreach (GuildMember member in members)
			{
				Grid.AddItem(member);
			}

			foreach (LegionApplyItem cell in Grid.CellList)
			{
				// Callbacks are set after the grid is filled because they go on the cell
				// components that AddItem produced.
				cell.OnDragEableCallback = OnDragChanged;
			}
		}
	}

	int OnSortGuildSummary(GuildMember item1, GuildMember item2)
	{
		return item1.offline_time.CompareTo(item2.offline_time);
	}

	void OnFadeFinish()
	{
		if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Hidded)
		{
			// Calls the base method, not the override, so hiding after the fade does not start
			// another fade-out.
			base.UnVisiable();
		}
		if(mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Showing)
		{
		}
	}

	public override void Visiable()
	{
		base.Visiable();
		if (!IsVisiable)
		{
			mFadeWindow.Fade(true, DialogFadeType.FromRight);
		}
	}

	public override void UnVisiable()
	{
		// Only a window in the Showing phase fades out; in any other phase it hides at once.
		if (mFadeWindow != null && mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Showing)
		{
			mFadeWindow.Fade(false, DialogFadeType.FromRight);
		}
		else
		{
			base.UnVisiable();
		}
	}
}
