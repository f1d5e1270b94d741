/*
 * Keeps the logged-in player's session data as a singleton: login and server details, player info,
 * tanks, bag items and dungeon rejoin state. The UpdateData overloads copy values from server
 * messages or from the caller into playerInfo. The IsEnough checks compare playerInfo or bag
 * counts with a cost, and when the amount falls short they show an alert or a shop notice, or send
 * an energy purchase request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using game_common.net_msg;

public class PlayerData {
	
	public struct IPInfo {
		public string IP;
		public int Port;
	}
	
	//登陆游戏参数
	public LoginParam loginParam;
	//keep account name
	public string accountName;
	
	//我的玩家id
	public uint playerId;
	
	//登录验证码
	public uint verifyCode;
	//重连Key
	public string rejoinKey;		
	
	//登陆服务器信息
	public IPInfo loginServerIP;
	//游戏服务器信息
	public IPInfo gameServerIP;
	
	//我的玩家信息
	public PlayerInfo playerInfo;
	//我的坦克列表	
	public List<TankData> tankDataList;
	//玩家的背包信息
	public List<BagData> playerBagInfo;
	//副本信息
	public DungeonPlayerInfo dungeonPlayerInfo;

	public uint myCamp = 0;	//我的阵营
	public uint hitManID = 0;	//被击杀的玩家id
	
	//防止断线重连重复进入副本
	public struct DungeonInfo
	{
		public uint RejoinDungeonId;
		public uint BattleType;
		
		/// <summary>
		/// Called on the dungeonInfo field itself, this zeroes the field in place, because a struct
		/// method on a field variable works on that variable.
		/// </summary>
		public void Reset ()
		{
			BattleType = 0;
			RejoinDungeonId = 0;
		}
	}
	public DungeonInfo dungeonInfo;
	
	private static PlayerData _instance = null;
	public static PlayerData instance
	{
		get{
			// Created on first access through NSingleton and cached in _instance.
			if(_instance == null) {
				_instance = NSingleton.GetScriptSingleton<PlayerData>(true);
			}
			return _instance;
		}
	}
	
	public void UpdateData(MsgResponCriticalEle responCriticalEle)
	{	
		playerInfo.goldnum = responCriticalEle.goldnum;
		playerInfo.coinnum = responCriticalEle.coinnum;
		playerInfo.score = responCriticalEle.score;
		playerInfo.energy = responCriticalEle.energy;
		playerInfo.cal_energy_time = responCriticalEle.cal_energy_time;
		playerInfo.experience = responCriticalEle.experience;
		playerInfo.level  = responCriticalEle.level;
	}
	
	public void UpdateData(MsgUpdateTankInfo tankInfo)
	{
		if(playerInfo != null)
		{
			playerInfo.curtanktype = tankInfo.curtanktype;
			tankDataList = tankInfo.tankdata;
			// The tank list is replaced first, and playerInfo.tankdata is then taken from
			// TankManager's current tank.
			playerInfo.tankdata = TankManager.instance.CurrenTank;
		}
	}

	/// <summary>
	/// Each argument left at zero keeps the field it feeds unchanged, so this overload never stores
	/// a zero.
	/// </summary>
	public void UpdateData(uint gold = 0, uint coin = 0, int score = 0)
	{
		if (playerInfo != null)
		{
			playerInfo.goldnum = coin == 0 ? playerInfo.goldnum : coin;
			playerInfo.coinnum = gold == 0 ? playerInfo.coinnum : gold;
			playerInfo.score = score == 0 ? playerInfo.score : score;
		}
	}

	public bool IsEnoughGold(int num)
	{
		// A missing playerInfo counts as not enough and still shows the alert.
		if (playerInfo != null && playerInfo.goldnum >= num)
		{
			return true;
		}
		else
		{
            Dialog.Alert(string.Format(StringUtil.SHOP_NOT_ENOUGH, StringUtil.SHOP_GOLD));
			return false;
		}
	}

	public bool IsEnoughCoin(int num)
	{
		if (playerInfo != null && playerInfo.coinnum >= num)
		{
			return true;
		}
		else
		{
			// The notice shows the requested amount, and pressing OK fires the shop-view event.
			GameObject go = UnityEngine.Object.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/ShopGoldNotice")) as GameObject;
			go.GetComponentInChildren<UILableSprite>().text = num.ToString();
			if (go != null)
			{
				Dialog.ShowWindow(go, true, true, DialogFadeType.FromCenter, (state) => {
					if (state == DialogState.Ok)
					{
                        Notice.OnShowShopView.Fire(true);
					}
				});
			}
			return false;
		}
	}

	public bool IsEnoughEnergy(int num)
	{
		// Reads through the static instance; when energy is short, it sends MsgBuyEnergy with
		// action 1 and returns false without waiting for a reply.
		if (instance.playerInfo.energy < num)
		{
			OzNet.Client.OzTcpClient.instance.SendMsg(new MsgBuyEnergy() { action = 1 });
			return false;
		}
		return true;
	}

	public bool IsEnoughMaterial(int itemId, int num)
	{
		// HasBagItemNum returns 0 for a missing item, so asking for 3 of an item not in the bag
		// fails, while asking for 0 passes.
		if (num <= HasBagItemNum(itemId))
		{
			return true;
		}

		ConsumeItemConfig material = ConsumeItemConfig.ReadConfigItem(itemId);
		// Used in the alert when the item has no config entry.
		string name = "材料";
		if (material != null)
		{
			name = material.ItemName;
		}
		Dialog.Alert("所需要的[00DD00]" + name + "[-]数量不足!");
		return false;
	}
	
	
	public BagData GetBagItem(int itemId)
	{
		BagData bagItem = null;
		if (playerBagInfo != null)
		{
			BagData data = null;
			// Returns the first entry with this id, or null when the bag list is null or holds no
			// such entry.
			for (int i = 0, count = playerBagInfo.Count; i < count; i++)
			{
				data = playerBagInfo[i];
				if (data.itemid == itemId)
				{
					bagItem = data;
					break;
				}
			}
		}
		return bagItem;
	}
	
	public int HasBagItemNum(int itemId)
	{
		BagData bagItem = GetBagItem(itemId);
		if (bagItem == null)
		{
			return 0;
		}
		return bagItem.num;
	}
	
}
