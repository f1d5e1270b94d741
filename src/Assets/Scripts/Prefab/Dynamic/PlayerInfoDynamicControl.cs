/*
 * Runs the player info bar: resource, score, level, energy, name and head labels, mail badge, and
 * the shop, return, full, energy, mail and head buttons. Awake subscribes to two Notice events and
 * OnDestroy releases them. The owner calls InitEvent to wire the buttons, then the UpdateData
 * overloads and UpdateMailState to refresh the display. UpdateReturnView and the shop notice start
 * coroutines that swap the return, full and shop buttons with short delays. The button handlers
 * fire Notice events, switch views through ViewManager, or send network requests after showing a
 * waiting dialog.
 */
using System.Collections;
using game_common.net_msg;
using UnityEngine;

public class PlayerInfoDynamicControl : DynamicComponent
{
	private UILabel dynamic_Gold;
	private UILabel dynamic_Coin;
	private UILabel dynamic_Level;
	private UILabel dynamic_Name;
	private UILabel dynamic_AchieveValue;
	private UISprite dynamic_Achieve;
	private UISprite dynamic_HeadIcon;
	private UIEnergyProgress dynamic_Energy;
	private GameObject dynamic_MailNew;
	private UILabel dynamic_MailNum;

	private GameObject dynamic_ButtonShop;
	private GameObject dynamic_ButtonReturn;
	private GameObject dynamic_ButtonFull;
	private GameObject dynamic_ButtonEnergy;
	private GameObject dynamic_ButtonMail;
	private Transform dynamic_ShopPanel;

	/// <summary>
	/// Set by the OnRequestInfoClickable notice; while false, head-icon clicks are ignored.
	/// </summary>
	bool bInfoClickable = true;

	#region MonoBehaviour Methods

	void Awake()
	{
		Notice.OnRequestInfoClickable.Listen(OnResponseInfoClickable);
		Notice.OnShowShopView.Listen(OnUpdateShopView);
		base.Awake();
	}

	void OnDestroy()
	{
		// Releases the listeners added in Awake so the Notice events stop calling a destroyed
		// component.
		Notice.OnRequestInfoClickable.Release(OnResponseInfoClickable);
		Notice.OnShowShopView.Release(OnUpdateShopView);
	}

	#endregion

	void OnUpdateShopView(bool view)
	{
		if (view)
		{
			// Opening the shop uses a fixed view value. Closing it restores the buttons for the
			// view ViewManager reports as current.
			UpdateReturnView(10);
		}
		else
		{
			UpdateReturnView(ViewManager.instance.ViewState);
		}
	}

	void OnResponseInfoClickable(bool click)
	{
		bInfoClickable = click;
	}

	/// <summary>
	/// Uses NGUI's UIEventListener; each onClick is replaced, not appended, so calling this again
	/// is harmless.
	/// </summary>
	public void InitEvent()
	{
		UIEventListener.Get(dynamic_ButtonShop).onClick = OnClickShopAction;
		UIEventListener.Get(dynamic_ButtonReturn).onClick = OnClickReturnAction;
		UIEventListener.Get(dynamic_ButtonFull).onClick = OnClickFullAction;
		UIEventListener.Get(dynamic_ButtonEnergy).onClick = OnClickEnergyAction;
		UIEventListener.Get(dynamic_ButtonMail).onClick = OnClickMailAction;
		UIEventListener.Get(dynamic_HeadIcon.gameObject).onClick = OnClickHeadAction;
	}

	// 初始化玩家信息
	public void UpdateData(PlayerInfo playerInfo)
	{
		// Amounts above 100000 are shown in thousands with a K suffix; for example, 250000 becomes
		// "250K", while 100000 itself is shown in full.
		if (playerInfo.coinnum > 100000)
			dynamic_Gold.text = (playerInfo.coinnum / 1000).ToString() + "K";
		else
			dynamic_Gold.text = playerInfo.coinnum.ToString();
		if (playerInfo.goldnum > 100000)
			dynamic_Coin.text = (playerInfo.goldnum / 1000).ToString() + "K";
		else
			dynamic_Coin.text = playerInfo.goldnum.ToString();
		// The energy bar's Step comes from the level config row for the player's level, and its
		// Value is the current energy.
		PlayerLevel levelItem = PlayerLevel.ReadConfigItem((int)playerInfo.level);
		dynamic_Energy.Value = playerInfo.energy;
		dynamic_Energy.Step = levelItem.Energy;
		dynamic_Level.text = "Lv" + playerInfo.level.ToString();
		dynamic_Name.text = playerInfo.name.ToString();
		// The {0:000} format pads the level to three digits; for example, level 7 gives
		// "Level/dj007".
		dynamic_Achieve.spriteName = string.Format("Level/dj{0:000}", playerInfo.level);
		dynamic_HeadIcon.spriteName = "Main/HeadIcon" + playerInfo.headtype.ToString();
		// Resizes both sprites to their new images' native pixel size after the sprite names
		// change.
		dynamic_HeadIcon.MakePixelPerfect();
		dynamic_Achieve.MakePixelPerfect();
		if (playerInfo.score > 100000)
			dynamic_AchieveValue.text = (playerInfo.score / 1000).ToString() + "K";
		else
			dynamic_AchieveValue.text = playerInfo.score.ToString();
	}

	// 更新玩家信息
	public void UpdateData(MsgResponCriticalEle responCriticalEle)
	{
		if (responCriticalEle.coinnum > 100000)
			dynamic_Gold.text = (responCriticalEle.coinnum / 1000).ToString() + "K";
		else
			dynamic_Gold.text = responCriticalEle.coinnum.ToString();
		if (responCriticalEle.goldnum > 100000)
			dynamic_Coin.text = (responCriticalEle.goldnum / 1000).ToString() + "K";
		else
			dynamic_Coin.text = responCriticalEle.goldnum.ToString();
		if (responCriticalEle.score > 100000)
			dynamic_AchieveValue.text = (responCriticalEle.score / 1000).ToString() + "K";
		else
			dynamic_AchieveValue.textValue = responCriticalEle.score;
		PlayerLevel levelItem = PlayerLevel.ReadConfigItem((int)responCriticalEle.level);
		dynamic_Energy.Value = responCriticalEle.energy;
		dynamic_Energy.Step = levelItem.Energy;
	}

	public void UpdateReturnView(int view)
	{
		// MAIN hides the return button and shows the shop button. FULL leaves every button
		// unchanged. Any other view shows the return button and hides the shop button.
		if (view == (int)ViewStateType.MAIN)
		{
			// Coroutines are started by name, which is how Unity passes the single bool argument
			// to them.
			StartCoroutine("UpdateReturn", false);
			StartCoroutine("UpdateShopButton", true);
		}
		else if (view != (int)ViewStateType.FULL)
		{
			StartCoroutine("UpdateReturn", true);
			StartCoroutine("UpdateShopButton", false);
		}
	}

	IEnumerator UpdateReturn(bool value)
	{
		float waittime = 0.5f;
		// When showing the return button, the full button is hidden first and the return button
		// appears 0.5 s later; hiding runs in the reverse order.
		if (value)
		{
			NGUITools.SetActive(dynamic_ButtonFull, !value);
			yield return new WaitForSeconds(waittime);
			NGUITools.SetActive(dynamic_ButtonReturn, value);
		}
		else
		{
			NGUITools.SetActive(dynamic_ButtonReturn, value);
			yield return new WaitForSeconds(waittime);
			NGUITools.SetActive(dynamic_ButtonFull, !value);
		}
		// After the wait, the full button is set from the live view state, overriding the earlier
		// toggle: it is visible only on MAIN with the shop closed.
		if (
			ViewManager.instance.ViewState != (int)ViewStateType.MAIN
			||
			ViewManager.instance.IsShopView
			)
		{
			NGUITools.SetActive(dynamic_ButtonFull, false);
		}
		else
		{
			NGUITools.SetActive(dynamic_ButtonFull, true);
		}
	}

	IEnumerator UpdateShopButton(bool state)
	{
		yield return new WaitForSeconds(0.1f);
		NGUITools.SetActive(dynamic_ButtonShop, state);
	}

	public void UpdateMailState(int num)
	{
		// The badge appears only for a positive count; the label text is updated either way.
		if (num > 0)
		{
			NGUITools.SetActive(dynamic_MailNew, true);
			dynamic_MailNum.text = num.ToString();
		}
		else
		{
			NGUITools.SetActive(dynamic_MailNew, false);
			dynamic_MailNum.text = num.ToString();
		}
	}

	void OnClickShopAction(GameObject go)
	{
		Notice.OnShowShopView.Fire(true);
	}

	void OnClickReturnAction(GameObject go)
	{
		// With the shop open, Return only closes the shop and plays no sound.
		if (ViewManager.instance.IsShopView)
		{
			Notice.OnShowShopView.Fire(false);
		}
		else
		{
			// These views go back through OnRequestBack; hero selection returns to the rank menu,
			// the 1945 entry or main, depending on which ViewManager flag is set; any other view
			// except MAIN switches to MAIN.
			if (
			 ViewManager.instance.ViewState == (int)ViewStateType.RED_BUSINESS
			 || ViewManager.instance.ViewState == (int)ViewStateType.ARENA
			 || ViewManager.instance.ViewState == (int)ViewStateType.SIGN_IN
			 || ViewManager.instance.ViewState == (int)ViewStateType.PIC_COLLECTION
			 || ViewManager.instance.ViewState == (int)ViewStateType.ENTRY_1945)
			{
				Notice.OnRequestBack.Fire();
			}
			else if (
				ViewManager.instance.ViewState == (int)ViewStateType.HERO_CHOOSE
				)
			{
				if (ViewManager.instance.IsFromeRankView)
				{
					Notice.OnSwitchToView.Fire((int)ViewStateType.RANK_MENU);
				}
				else if (ViewManager.instance.IsFrom1945View)
				{
					Notice.OnSwitchToView.Fire((int)ViewStateType.ENTRY_1945);
				}
				else
				{
					Notice.OnSwitchToView.Fire((int)ViewStateType.MAIN);
				}
			}
			else if (ViewManager.instance.ViewState != (int)ViewStateType.MAIN)
			{
				Notice.OnSwitchToView.Fire((int)ViewStateType.MAIN);
			}
			AudioManager.instance.Play("back");
		}
	}

	void OnClickFullAction(GameObject go)
	{
		Notice.OnSwitchToView.Fire((int)ViewStateType.FULL);
	}

	void OnClickEnergyAction(GameObject go)
	{
		// Shows a waiting dialog before sending the request.
		Dialog.ShowWaiting(string.Empty);
		OzNet.Client.OzTcpClient.instance.SendMsg(new MsgBuyEnergy
		{
			action = 1
		});
	}

	void OnClickMailAction(GameObject go)
	{
		Dialog.ShowWaiting(string.Empty);
		OzNet.Client.OzTcpClient.instance.SendMsg(new MsgMailInfo());
	}

	void OnClickHeadAction(GameObject go)
	{
		if (!bInfoClickable)
			return;
		// Records that the player info was opened from the 1945 entry view, which
		// OnClickReturnAction later checks when leaving hero selection.
		if (ViewManager.instance.ViewState == (int)ViewStateType.ENTRY_1945)
			ViewManager.instance.IsFrom1945View = true;
		// During the name-tip guide step, the click clears the guide and opens the head-and-name
		// dialog instead of the usual player info callback.
		if (GuideCommon.iCurrentStep == GuideCommon.PLAYER_NAME_TIP)
		{
			NewPlayerGuideManager.instance.ClearGuide(false);
			GameObject headAndnameDialog = (GameObject)GameObject.Instantiate(
				PrefabPool.instance.GetPrefabByKeyName("CommonUI/HeadAndName"));
			Dialog.ShowWindow(headAndnameDialog, true, true, DialogFadeType.FromCenter, null, false, true);
			return;
		}

		if (PlayerInfoLogicController.onClickPlayerRankItem != null)
			PlayerInfoLogicController.onClickPlayerRankItem(PlayerData.instance.playerId);
	}
}
