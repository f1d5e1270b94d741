/*
 * Reads a two-column table mapping an int id to an int maximum into a static dictionary and
 * answers lookups by id. The source is either a bundled Resources asset or a raw byte array.
 * LoadCSV discards the first row, keeps the second as headers, and hands each further row to
 * AddCSV. Loaded rows stay for the life of the process.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlueprintTankMaxAttribute : BaseConfig 
{  
	//蓝图类型(i!11)
	public int Id;
	//成长最大值
	public int MaxAttr;
	public BlueprintTankMaxAttribute()
	{
	}
	protected static Dictionary<int, BlueprintTankMaxAttribute> mDictionary = new Dictionary<int, BlueprintTankMaxAttribute>();
	public static void ReadConfig()
	{
		TextAsset asset = Resources.Load("XML/BlueprintTankMaxAttribute", typeof(TextAsset)) as TextAsset;
		LoadCSV(asset);
	}
	public static void ReadConfig (byte[] bytes) {
		LoadCSV(bytes);
	}
	protected static bool LoadCSV(TextAsset asset)
	{
		ByteReader reader = new ByteReader(asset);
		// Row one is skipped and row two becomes the header array. A file with fewer than two rows
		// throws a NullReferenceException at csvSecondLine.size.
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
		BlueprintTankMaxAttribute temp = new BlueprintTankMaxAttribute();
		// Both columns must be integers; a row 4,250 gives Id 4 and MaxAttr 250, stored under key
		// 4.
		temp.Id = int.Parse(value[0]);
		temp.MaxAttr = int.Parse(value[1]);
		// Keyed by the same cell as Id; a repeated id makes Add throw ArgumentException.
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
	/// Missing ids yield null, so callers must check the result before use.
	/// </summary>
	public static BlueprintTankMaxAttribute ReadConfigItem(int id)
	{
		if (null == mDictionary)
		{
			return null;
		}
		BlueprintTankMaxAttribute temp = null;
		if (false == mDictionary.TryGetValue(id, out temp))
		{
			return null;
		}
		return temp;
	}
}
