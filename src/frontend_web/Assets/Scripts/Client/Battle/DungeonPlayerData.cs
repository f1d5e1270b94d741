/*
 * Keeps XOR-masked copies of gold, move speed and reload time beside the plain fields inherited
 * from DungeonPlayerInfo. It reports and reverts any plain value that no longer matches its copy.
 * SetData draws a fresh mask and copies the info in. Assign must run after every legitimate change
 * to those fields, or the next Check logs the change to the server and restores the old value.
 */
using System;
using game_common.net_msg;
using UnityEngine;

// 不要轻易相信客户端，如果发现关键数值异常，则汇报服务器
public class DungeonPlayerData : game_common.net_msg.DungeonPlayerInfo 
{		
	// 防止内存修改器
	private int		mGold;
	private int speed_move;
	private int reload_cd;
	private int mRandom;
	
	public void SetData(DungeonPlayerInfo info)
	{
		// Integer Random.Range excludes its maximum, so the mask lies between 1 and Int32.MaxValue
		// − 1 and is never zero.
		mRandom = UnityEngine.Random.Range(1, Int32.MaxValue);
		
		DungeonPlayerInfoHelper.Copy(this, info);
		
		Assign();
	}
	
	public void Assign()
	{
		// Example: gold 100 with mask 5 is stored as 97. If gold later reads 999, Check finds 999
		// ^ 5 ≠ 97, sends "[gold]100 -> 999" and sets gold back to 100.
		speed_move = tankdata.speed_move ^ mRandom;
		reload_cd = tankdata.reload_cd ^ mRandom;
		mGold = gold ^ mRandom;		
	}
		
	// 战斗中会定期检查坦克数据
	public void Check()
	{
		// 检查金币
		int _gold =  mGold ^ mRandom;
		if ((gold ^ mRandom) != mGold)
		{
			LogToServer("gold", string.Format("{0} -> {1}", _gold, gold));
			gold = _gold;
		}		
		
		// 检查移动速度
		int _speed_move = speed_move ^ mRandom;
		if (tankdata.speed_move != _speed_move)
		{
			LogToServer("speed", string.Format("{0} -> {1}", _speed_move, tankdata.speed_move));
			tankdata.speed_move = _speed_move;
		}
		
		// 检查射速
		int _reload_cd = reload_cd ^ mRandom;
		if (tankdata.reload_cd != _reload_cd)
		{
			LogToServer("reload_cd", string.Format("{0} -> {1}", _reload_cd, tankdata.reload_cd));
			tankdata.reload_cd = _reload_cd;
		}
	}
	
	private void LogToServer(string title, string message)
	{
		MsgClientError error = new MsgClientError();
		error.error = "[" + title + "]" + message;
		
		// The message is both logged locally and sent to the server as a MsgClientError.
		Debug.LogError(error.error);
		
		OzNet.Client.OzTcpClient.instance.SendMsg(error);
	}
}
