/*
 * Loads a table of per-type tank stats from CSV text into a static dictionary keyed by the first
 * column, and serves lookups by that key. Either ReadConfig overload feeds LoadCSV. LoadCSV drops
 * the first row, takes the second as headers, and passes each later row to AddCSV until the reader
 * returns null. Nothing clears the dictionary, so rows from every load accumulate and each table
 * should be loaded once. ReadConfigItem and Size see only what has been loaded so far.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class BlueprintTankBaseInfo : BaseConfig 
{  
	//坦克类型
	public int Type;
	//坦克最大血量
	public string MaxHp;
	//开炮伤害,e为倍率，tankAttr为旧版属性值，lvlAttr为wan.lvl中蓝图炮管及炮塔伤害加成
	public string Damage;
	//开炮CD
	public string ReloadCd;
	//移动速度
	public string SpeedMove;
	//购买坦克价格(-1为无法购买)
	public int Coin;
	//坦克车身转速
	public int RotationBody;
	//坦克炮塔转速
	public int RotationTurret;
	//购买方式
	public int PriceType;
	//获取金币速度增长系数
	public float MoneyIncRate;
	//特殊加成
	public string SpCoat;
	//初始解锁状态
	public int Unlock;
	//名字文本ID
	public string Name;
	//T36 外观（1234），P2：顺序   时间：2015年12月23日23:03:27
	public int Display;
	//坦克队伍排序
	public int Order;
	//介绍文本ID
	public string Description;
	public BlueprintTankBaseInfo()
	{
	}
	protected static Dictionary<int, BlueprintTankBaseInfo> mDictionary = new Dictionary<int, BlueprintTankBaseInfo>();
	public static void ReadConfig()
	{
		// The path is relative to a Resources folder and leaves out the file extension.
		TextAsset asset = Resources.Load("XML/BlueprintTankBaseInfo", typeof(TextAsset)) as TextAsset;
		LoadCSV(asset);
	}
	public static void ReadConfig (byte[] bytes) {
		LoadCSV(bytes);
	}
	protected static bool LoadCSV(TextAsset asset)
	{
		ByteReader reader = new ByteReader(asset);
		// The first row is read only to move past it; the second supplies the header names copied
		// into attribute. With fewer than two rows, csvSecondLine is null and reading its size
		// throws.
		BetterList<string> csvFirstLine = reader.ReadCSV();
		BetterList<string> csvSecondLine = reader.ReadCSV();
		int size = csvSecondLine.size;
		string[] attribute = new string[size];
		for (int i=0; i<size; ++i)
		{
			attribute[i] = csvSecondLine[i];
		}
		BetterList<string> csvLine = reader.ReadCSV();
		while (csvLine != null)
		{
			AddCSV(csvLine, attribute);
			csvLine = reader.ReadCSV();
		}
		return true;
	}
	protected static void AddCSV(BetterList<string> value, string[] attributes)
	{
		BlueprintTankBaseInfo temp = new BlueprintTankBaseInfo();
		// Cells are taken by position, so the CSV column order must match these 16 assignments. A
		// non-numeric cell in an int column makes int.Parse throw, which leaves earlier rows
		// loaded and skips the rest.
		temp.Type = int.Parse(value[0]);
		temp.MaxHp = value[1];
		temp.Damage = value[2];
		temp.ReloadCd = value[3];
		temp.SpeedMove = value[4];
		temp.Coin = int.Parse(value[5]);
		temp.RotationBody = int.Parse(value[6]);
		temp.RotationTurret = int.Parse(value[7]);
		temp.PriceType = int.Parse(value[8]);
		// Invariant culture makes a cell such as 1.5 parse as 1.5 even on devices whose locale
		// uses a comma as the decimal separator.
		temp.MoneyIncRate = float.Parse(value[9], System.Globalization.CultureInfo.InvariantCulture);
		temp.SpCoat = value[10];
		temp.Unlock = int.Parse(value[11]);
		temp.Name = value[12];
		temp.Display = int.Parse(value[13]);
		temp.Order = int.Parse(value[14]);
		temp.Description = value[15];
		// Add throws on a repeated key, so a duplicate Type in the file, or a second load of the
		// same table, stops the load at that row.
		mDictionary.Add(int.Parse(value[0]), temp);
	}
	protected static bool LoadCSV(byte[] bytes)
	{
		ByteReader reader = new ByteReader(bytes);
		BetterList<string> csvFirstLine = reader.ReadCSV();
		BetterList<string> csvSecondLine = reader.ReadCSV();
		int size = csvSecondLine.size;
		string[] attribute = new string[size];
		for (int i=0; i<size; ++i)
		{
			attribute[i] = csvSecondLine[i];
		}
		BetterList<string> csvLine = reader.ReadCSV();
		while (csvLine != null)
		{
			AddCSV(csvLine, attribute);
			csvLine = reader.ReadCSV();
		}
		return true;
	}
	public static int Size
	{
		get 
		{
			return mDictionary.Count;
		}
	}
	/// <summary>
	/// Returns null instead of throwing when the id was never loaded, for example before any
	/// ReadConfig call.
	/// </summary>
	public static BlueprintTankBaseInfo ReadConfigItem(int id)
	{
		if (null == mDictionary)
		{
			return null;
		}
		BlueprintTankBaseInfo temp = null;
		if (false == mDictionary.TryGetValue(id, out temp))
		{
			return null;
		}
		return temp;
	}
}
