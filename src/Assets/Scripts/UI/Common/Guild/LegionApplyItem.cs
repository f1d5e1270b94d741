/*
 * Shows one guild join application as a grid row that slides sideways to reveal a table of
 * actions. SetData fills the name, combat, online/offline state and time-left labels. It also
 * enables sliding only when the local player is a Leader or ViceLeader. A click on the drag proxy
 * runs OnDrag, which tweens the row to the left by the width of FuncTable. It then reports through
 * OnDragEableCallback so the parent list can close the other rows, and SetDragEnable closes this
 * row again. The Agree and Refuse buttons send MsgRequestExamineGuildApplication for the shown
 * member.
 */
using System;
using game_common.net_msg;
using UnityEngine;

public class LegionApplyItem : GridItem
{
	public delegate void OnLegionMemberDragEable(bool drag, LegionApplyItem item);

	[SerializeField]
	private DragHandlerProxy mDragProxy;
	[SerializeField]
	private UISprite VIPLevel;
	[SerializeField]
	private UILabel Name;
	[SerializeField]
	private UILabel Combat;
	[SerializeField]
	private UILabel LineState;
	[SerializeField]
	private UILabel ApplyTime;
	[SerializeField]
	private UIButton ButtonAgree;
	[SerializeField]
	private UIButton ButtonDefuse;
	[SerializeField]
	private GameObject Selected;
	[SerializeField]
	private UITable FuncTable;

	private GuildMember mMember;
	/// <summary>
	/// Whether OnDrag may slide the row; ClearData resets it to true and SetData recomputes it.
	/// </summary>
	private bool mDrag = true;
	/// <summary>
	/// IsShowed is true while the row is slid open.
	/// </summary>
	private bool mDropOut;
	private TweenPosition mTween;
	/// <summary>
	/// Slide distance in pixels, taken from FuncTable's width by CaculateTableSize.
	/// </summary>
	private float mTweenSize;
	private bool IsShowed;

	public OnLegionMemberDragEable OnDragEableCallback;

	private LocalGuildInfo mGuildInfo;
	private bool bAlert;

	void Awake()
	{
		// The proxy's click, not its drag, drives the slide, so every click on the row toggles it.
		mDragProxy.OnClickHandlerCallback = OnDrag;
		mTween = GetComponent<TweenPosition>();
		if (ButtonAgree != null && ButtonDefuse != null)
		{
			ButtonAgree.onClick.Add(new EventDelegate(OnClickAppoint));
			ButtonDefuse.onClick.Add(new EventDelegate(OnClickDropout));
		}
	}
	
	void OnClickAppoint()
	{
		if (mMember != null)
		{
			Dialog.ShowWaiting(string.Empty);
			// Accept sends admit = 1; the refuse handler below sends the same message without
			// setting admit.
			OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestExamineGuildApplication
			{
				playerid = mMember.playerid,
				admit = 1
			});
		}
	}

	void OnClickDropout()
	{
		if (mMember != null)
		{
			Dialog.ShowWaiting(string.Empty);
			OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestExamineGuildApplication
			{
				playerid = mMember.playerid
			});
		}
	}

	public override void SetData(object data)
	{
		// Any data that is not a GuildMember becomes null, which leaves the row cleared with empty
		// labels.
		GuildMember member = data as GuildMember;
		mGuildInfo = LocalGuildInfo.instance;
		ClearData();
		this.mMember = member;
		if (member != null)
		{
			this.Name.text = member.name;
			this.Combat.text = member.fighting_capacity.ToString();
			if (mGuildInfo.SelfInGuile != null)
			{
				if (mGuildInfo.SelfInGuile.guild_level == (UInt32)Legion.LegionLevel.Leader ||
					mGuildInfo.SelfInGuile.guild_level == (UInt32)Legion.LegionLevel.ViceLeader)
				{
					mDrag = true;
				}
				else
				{
					mDrag = false;
				}
			}
			// Unix timestamps are turned into local times by adding their seconds to the 1970
			// epoch converted to local time.
			DateTime old = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			DateTime offlinetime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			if (member.offline_time > 0)
			{
				DateTime oldtime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
				offlinetime = oldtime.AddSeconds(member.offline_time);
				System.TimeSpan span = DateTime.Now - offlinetime;
				// Only the largest nonzero unit is shown; for example, a gap of 2 hours 30 minutes
				// shows the hours text with 2. A gap under one second shows "--".
				if (span.Days > 0)
				{
					this.LineState.text = string.Format(StringUtil.TIME_BETWEEN_DAY, span.Days) + StringUtil.TIME_BETWEE_SUFIX;
				}
				else if (span.Hours > 0)
				{
					this.LineState.text = string.Format(StringUtil.TIME_BETWEEN_HOUR, span.Hours) + StringUtil.TIME_BETWEE_SUFIX;
				}
				else if (span.Minutes > 0)
				{
					this.LineState.text = string.Format(StringUtil.TIME_BETWEEN_MINUTE, span.Minutes) + StringUtil.TIME_BETWEE_SUFIX;
				}
				else if (span.Seconds > 0)
				{
					this.LineState.text = string.Format(StringUtil.TIME_BETWEEN_SECOND, span.Seconds) + StringUtil.TIME_BETWEE_SUFIX;
				}
				else
				{
					this.LineState.text = "--";
				}
			}
			else
			{
				this.LineState.text = StringUtil.ONLINE;
			}
			DateTime old1 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			old1 = old1.AddSeconds(member.deadline);
			// The time left until deadline is shown as its hours, minutes and seconds components.
			System.TimeSpan spanleft = old1 - DateTime.Now;
			this.ApplyTime.text = StringUtil.TIME_LEFT +
				string.Format(StringUtil.TIME_BETWEEN_HOUR, spanleft.Hours.ToString()) +
				string.Format(StringUtil.TIME_BETWEEN_MINUTE, spanleft.Minutes.ToString()) +
				string.Format(StringUtil.TIME_BETWEEN_SECOND, spanleft.Seconds.ToString());

			if (LocalGuildInfo.instance.SelfInGuile == null)
				return;
			uint level = LocalGuildInfo.instance.SelfInGuile.guild_level;
			if (level == (UInt32)Legion.LegionLevel.Leader || level == (UInt32)Legion.LegionLevel.ViceLeader)
			{
				mDrag = true;
			}
			else
			{
				mDrag = false;
			}
		}
	}

	public void ClearData()
	{
		this.mMember = null;
		this.mDrag = true;
		NGUITools.SetActive(Selected, false);
		IsShowed = false;
	}

	public void SetDragEnable(bool drag)
	{
		// Enabling restores mDrag and closes an open row. Disabling only closes an open row, so it
		// stays draggable. In both cases OnDrag, called while IsShowed is true, tweens the row
		// back.
		if (drag)
		{
			mDrag = drag;
			if (IsShowed)
			{
				OnDrag();
				IsShowed = false;
			}
		}
		else if (IsShowed)
		{
			OnDrag();
			IsShowed = false;
		}
	}

	void OnDrag()
	{
		// The rank check runs only when the member is someone other than the local player and the
		// local player is in a guild. Then only a Leader or ViceLeader may slide.
		if (this.mMember != null &&
			this.mMember.playerid != PlayerData.instance.playerInfo.playerid &&
			LocalGuildInfo.instance.SelfInGuile != null)
		{
			if (LocalGuildInfo.instance.SelfInGuile.guild_level != (UInt32)Legion.LegionLevel.Leader &&
				LocalGuildInfo.instance.SelfInGuile.guild_level != (UInt32)Legion.LegionLevel.ViceLeader)
			{
				return;
			}
		}
		if (mDrag && cacheGameObject != null && cacheTransform != null)
		{
			CaculateTableSize();
			// Duration scales with distance at 0.5 s per 305 px; for example, a 610 px table
			// slides in 1 s.
			float tweenTime = 0.5f / 305f * mTweenSize;
			bool callback = false;
			if (!IsShowed)
			{
				// From rest at x = 0 with a width of 305, the gap is 305, which exceeds 10, so the
				// row opens to x = -305.
				if (Mathf.Abs(cacheTransform.localPosition.x - mTweenSize) > 10f)
				{
					IsShowed = true;
					callback = true;
					TweenPosition.Begin(cacheGameObject, tweenTime, new Vector3(-mTweenSize, cacheTransform.localPosition.y, 0));
					if (OnDragEableCallback != null)
					{
						// Passes false so the parent list closes every other open row.
						OnDragEableCallback(false, this);
					}
					NGUITools.SetActive(Selected, true);
				}
			}
			else if (IsShowed)
			{
				// Closing requires the row to be within 10 px of its open position, so a click
				// during an unfinished open tween does nothing.
				if (Mathf.Abs(cacheTransform.localPosition.x + mTweenSize) < 10f)
				{
					IsShowed = false;
					callback = true;
					TweenPosition.Begin(cacheGameObject, tweenTime, new Vector3(0, cacheTransform.localPosition.y, 0));
					NGUITools.SetActive(Selected, false);
				}
			}
		}
	}

	void CaculateTableSize()
	{
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(FuncTable.transform, false);
		this.mTweenSize = bounds.size.x;
		// A width of 0, for example an empty table, falls back to 305 px.
		this.mTweenSize = this.mTweenSize == 0 ? 305 : this.mTweenSize;
	}

	System.Collections.IEnumerator OnAlertEnable()
	{
		yield return new WaitForSeconds(1.0f);
		// Clears bAlert one second after the coroutine starts.
		bAlert = false;
	}

	void OnActionJionLegion(uint admit)
	{
		if (mMember != null)
		{
			// Disables sliding before sending the decision so the row cannot be opened while the
			// request is pending.
			mDrag = false;
			Dialog.ShowWaiting(string.Empty);
			OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestExamineGuildApplication
			{
				playerid = mMember.playerid,
				admit = admit
			});
		}
	}
}
