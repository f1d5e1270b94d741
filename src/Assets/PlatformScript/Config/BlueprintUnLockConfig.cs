/*
 * Loads rows of id, item name, cost type, cost amount and gold into a static dictionary keyed by
 * id, and looks them up by id. The parameterless ReadConfig reads the bundled asset, and the byte
 * overload reads data supplied by the caller. Both reach AddCSV through LoadCSV, one row at a
 * time, until the reader returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlueprintUnLockConfig : BaseConfig 
{  
	//ID(i!9)
	public int Id;
	//道具名称
	public string ItemName;
	//消耗类型
	public int ConType;
	//消耗数量
	public int ConNum;
	//增加金币
	public int Gold;
	public BlueprintUnLockConfig()
	{
	}
	protected static Dictionary<int, BlueprintUnLockConfig> mDictionary = new Dictionary<int, BlueprintUnLockConfig>();
	public static void ReadConfig()
	{
		TextAsset asset = Resources.Load("XML/BlueprintUnLockConfig", typeof(TextAsset)) as TextAsset;
		LoadCSV(asset);
	}
	public static void ReadConfig (byte[] bytes) {
		LoadCSV(bytes);
	}
	protected static bool LoadCSV(TextAsset asset)
	{
		ByteReader reader = new ByteReader(asset);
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
		BlueprintUnLockConfig temp = new BlueprintUnLockConfig();
		// Fixed column order: 0 is the id, 1 the name, 2 to 4 numbers. A blank or non-numeric cell
		// in columns 0, 2, 3 or 4 throws FormatException and aborts the rest of the load.
		temp.Id = int.Parse(value[0]);
		temp.ItemName = value[1];
		temp.ConType = int.Parse(value[2]);
		temp.ConNum = int.Parse(value[3]);
		temp.Gold = int.Parse(value[4]);
		// Entries are never removed or replaced, so loading the table twice throws on the first
		// repeated id.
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
	/// Null for an id that no loaded row contained.
	/// </summary>
	public static BlueprintUnLockConfig ReadConfigItem(int id)
	{
		if (null == mDictionary)
		{
			return null;
		}
		BlueprintUnLockConfig temp = null;
		if (false == mDictionary.TryGetValue(id, out temp))
		{
			return null;
		}
		return temp;
	}
}
