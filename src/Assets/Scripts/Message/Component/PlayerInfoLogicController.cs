/*
 * Shows a player's profile summary and lets the local player rename themselves. A summary arrives
 * either from a MsgResponseTopSummary reply, requested through the static onClickPlayerRankItem
 * hook, or from Notice.OnResponsePlayerSummary. It is kept in ShowPlayerData and drawn by
 * VisiableChange. For the player's own profile, the rename cost is fetched; the edit button opens
 * a confirm dialog and then a NameSelectControler window, whose MsgChangeName reply is handled
 * here. Start registers the listeners and OnDestroy removes them.
 */
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using OzNet.SystemTool;

/// <summary>
/// 玩家信息界面逻辑控制器
/// </summary>
public class PlayerInfoLogicController : BaseUIControl
{
    /// <summary>
    /// Static hook that other code calls with a player id to request that player's summary. Each
    /// instance adds its handler in Start and removes it in OnDestroy.
    /// </summary>
    public delegate void ClickPlayerRankItem(uint playerID);

    public static ClickPlayerRankItem onClickPlayerRankItem;

	[SerializeField] UILabel PlayerName;									//------玩家基本信息
	[SerializeField] UILabel ScoreText;
	[SerializeField] UILabel gameTimesText;
	[SerializeField] UILabel killCountText;
	[SerializeField] UILabel destroyCountText;
	[SerializeField] UILabel winRateText;

	[SerializeField] UISprite levelSprite;
	[SerializeField] UISprite levelProgress;
	[SerializeField] UILabel levelNameText;
	[SerializeField] UILabel guildNameText;
    [SerializeField]UILabel infoText;
	[SerializeField] PlayerInfoTankItem[] items;							//------坦克列表

	[SerializeField] UILableSprite NameCost;							//------更名所需金币
	[SerializeField] GameObject ButtonEditor;							//------更名按键

	PlayerSummary ShowPlayerData;                                       //------玩家数据

	/// <summary>
	/// Stays null until the first cost reply arrives, and OnRequestEditorName does nothing while it
	/// is null.
	/// </summary>
	MsgChangeNameNeedMoney mNameNeedMoney;                              //------更名所需金钱
    NameSelectControler mNameSelectCtr;                                 //------更名界面
	void Start()
	{
		OzTcpClient.instance.AddMessageListener<MsgResponseTopSummary>(OnResponseTopSummary);
		OzTcpClient.instance.AddMessageListener<MsgChangeNameNeedMoney>(OnResponseChangeNameNeedMoney);
		OzTcpClient.instance.AddMessageListener<MsgChangeName>(OnResponseChangeName);
		onClickPlayerRankItem += OnClickPlayerRankItem;
		Notice.OnResponsePlayerSummary.Listen(OnResponsePlayerSummary);
		UIEventListener.Get(ButtonEditor).onClick = OnRequestEditorName;
	}

	void OnDestroy()
	{
		if (OzTcpClient.instance != null)
		{
			OzTcpClient.instance.RemoveMessageListener<MsgResponseTopSummary>(OnResponseTopSummary);
			OzTcpClient.instance.RemoveMessageListener<MsgChangeNameNeedMoney>(OnResponseChangeNameNeedMoney);
            OzTcpClient.instance.RemoveMessageListener<MsgChangeName>(OnResponseChangeName);
		}
		ShowPlayerData = null;
		onClickPlayerRankItem -= OnClickPlayerRankItem;
		Notice.OnResponsePlayerSummary.Release(OnResponsePlayerSummary);
		UIEventListener.Get(ButtonEditor).onClick = null;
	}

	#region 更名监听

	/// <summary>
	/// Closes the waiting dialog opened when VisiableChange requested the cost, and also stores the
	/// cost in GameUtil.NAME_MODIFY_COST.
	/// </summary>
	void OnResponseChangeNameNeedMoney(Msg response, MsgRouter target)//接受更名所需数据
	{
        mNameNeedMoney = response as MsgChangeNameNeedMoney;

        Dialog.CloseWaiting();//如果此时有请求等待界面，则关闭

        GameUtil.NAME_MODIFY_COST = mNameNeedMoney.needgold;
		NameCost.text = mNameNeedMoney.needgold.ToString();
	}

    void OnResponseChangeName(Msg msg, MsgRouter target)//响应更名操作
    {
        MsgChangeName result = msg as MsgChangeName;

        // The reply is acted on only when the local New_Guide_Player flag is true; otherwise it is
        // ignored.
        bool isBeginner= LocalData.instance.GetBoolValue("New_Guide_Player");
        if (isBeginner)
		{
			switch (result.ret)
			{ 
				// On success, the local name is updated, the rename window is closed, the next
				// cost is requested, and the player's own summary is re-requested so the profile
				// redraws with the new name.
				case 1:// 改名成功
					PlayerData.instance.playerInfo.name = result.newname;
					mNameSelectCtr.GetComponent<CustomWindow>().CloseWindow(DialogState.Cancel);

					OzTcpClient.instance.SendMsg(new MsgChangeNameNeedMoney());//重新请求下次改名所花费的货币

					OnClickPlayerRankItem(PlayerData.instance.playerInfo.playerid);

					break;
				case 2:// 已存在改名
					mNameSelectCtr.UpdateControl(StringUtil.NAME_EXIST);
					break;
				case 3://新名字错误
					mNameSelectCtr.UpdateControl(StringUtil.NAME_ERROR2);
					break;
				default:
					break;
			}
		}
    }

	#endregion

	void OnResponsePlayerSummary(PlayerSummary response)
	{
		ShowPlayerData = response;
        Notice.OnSwitchToView.Fire(15);

    }

	void OnRequestEditorName(GameObject go)//请求玩家修改名字
	{
		if (mNameNeedMoney != null && PlayerData.instance.IsEnoughGold(mNameNeedMoney.needgold))
		{
			Dialog.ShowMessage(string.Format(StringUtil.CHANGE_NAME_TIP, mNameNeedMoney.needgold), StringUtil.TITLE, delegate(DialogState state)
			{
				// A rename window is created only on Ok and only if none exists yet. UpdateControl
				// then fills it with the player's current name or a generated one.
				if (state == DialogState.Ok && mNameSelectCtr == null)
				{
					GameObject obj = Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/HeadAndName2")) as GameObject;
                    mNameSelectCtr=obj.GetComponent<NameSelectControler>();

					Dialog.ShowWindow(obj);
                    mNameSelectCtr.UpdateControl();
				}
			}, "确定", "取消");
		}
	}

    void OnClickPlayerRankItem(uint playerID)//请求玩家基本信息
    {
        // The waiting dialog stays open until OnResponseTopSummary closes it.
        Dialog.ShowWaiting(string.Empty);
        MsgRequestTopSummary msg = new MsgRequestTopSummary();
        msg.playerid = playerID;
        OzTcpClient.instance.SendMsg(msg);
    }

    /// <summary>
    /// 返回玩家概览
    /// </summary>
    void OnResponseTopSummary(Msg msg, MsgRouter target)
    {
        Dialog.CloseWaiting();
        MsgResponseTopSummary m = msg as MsgResponseTopSummary;
        // On failure, the reason is shown and the previously stored summary is kept.
        if (!string.IsNullOrEmpty(m.fail_reason))
        {
            Dialog.ShowMessage(m.fail_reason, "提示", null, "确定", "取消");
            return;
        }

        ShowPlayerData = m.data;
        // If view 15 is already current, it is redrawn directly instead of switched to.
        if (ViewManager.instance.ViewState != 15)
        {
            Notice.OnSwitchToView.Fire(15);
        }
        else
        {
            VisiableChange(true);
        }
    }

    protected override void VisiableChange(bool value)
    {
        if (value)
        {
			if (ShowPlayerData != null)
			{
			    // Only the player's own profile shows the edit button and asks the server for the
			    // rename cost, under a waiting dialog.
			    if (ShowPlayerData.playerid == PlayerData.instance.playerInfo.playerid)//玩家是自己可以修改名字
			    {
			        NGUITools.SetActive(ButtonEditor, true);
			        OzTcpClient.instance.SendMsg(new MsgChangeNameNeedMoney());
			        Dialog.ShowWaiting(string.Empty);
			    }
			    else
			    {
			        NGUITools.SetActive(ButtonEditor, false);
			    }
                
			    PlayerName.text = ShowPlayerData.name;
			    ScoreText.text = ShowPlayerData.score.ToString();
			    gameTimesText.text = ShowPlayerData.game_times.ToString();
			    killCountText.text = ShowPlayerData.kill_count.ToString();
			    destroyCountText.text = ShowPlayerData.destroy_count.ToString();
			    winRateText.text = ShowPlayerData.win_rate + "%";
                // The level is zero-padded to three digits, so level 7 gives Level/dj007.
                levelSprite.spriteName = string.Format("Level/dj{0:000}", ShowPlayerData.level);
                PlayerLevel pl = PlayerLevel.ReadConfigItem((int)ShowPlayerData.level);

                levelNameText.text = pl.Name;
                if (ShowPlayerData.playerid == PlayerData.instance.playerId)
                {
                    PlayerInfo mPlayerInfo = PlayerData.instance.playerInfo;
                    levelProgress.gameObject.SetActive(true);
                    // This equals 1 − (LevelExp − experience) / UpgrateExp. For example, LevelExp
                    // 1000, experience 800 and UpgrateExp 500 give 200 / 50 / 10 = 0.4, and a fill
                    // of 0.6.
                    levelProgress.fillAmount = 1f - (float)((pl.LevelExp - mPlayerInfo.experience) / (pl.UpgrateExp / 10f) / 10d);
                }
                else
                {
                    levelProgress.gameObject.SetActive(false);
                }
                guildNameText.text = ShowPlayerData.guild_name;
                infoText.text = ShowPlayerData.info;
			    int count = ShowPlayerData.tanks.Count;

			    // Slots beyond the player's tank count are cleared with null, and tanks beyond the
			    // slot count are not shown.
			    for (int i = 0; i < items.Length; i++)
			    {
			        PlayerInfoTankItem item = items[i];
			        if (i < count)
			        {
			            item.SetData(ShowPlayerData.tanks[i]);
			        }
			        else
			        {
			            item.SetData(null);
			        }
			    }
			}
        }
        else
        {
            // Hiding drops the summary, so showing again without new data leaves the labels
            // unchanged.
            ShowPlayerData = null;
        }
    }


}
