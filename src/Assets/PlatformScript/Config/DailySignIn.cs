/*
 * Reads a per-day reward table, giving each day a type and an amount, into a static dictionary
 * keyed by day number. The two ReadConfig overloads differ only in where the CSV comes from. Both
 * run LoadCSV, which feeds each data row after the headers to AddCSV.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DailySignIn : BaseConfig 
{  
	//天
	public int Day;
	//类型
	public int Type;
	//数量
	public int Num;
	public DailySignIn()
	{
	}
	protected static Dictionary<int, DailySignIn> mDictionary = new Dictionary<int, DailySignIn>();
	public static void ReadConfig()
	{
		TextAsset asset = Resources.Load("XML/DailySignIn", typeof(TextAsset)) as TextAsset;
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
		DailySignIn temp = new DailySignIn();
		// The day cell is both the field value and the key; for a row 3,1,500, the entry under key
		// 3 has Type 1 and Num 500.
		temp.Day = int.Parse(value[0]);
		temp.Type = int.Parse(value[1]);
		temp.Num = int.Parse(value[2]);
		// Two rows for the same day make Add throw at the second one.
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
	/// <summary>
	/// Number of days loaded, which equals the number of rows added so far.
	/// </summary>
	public static int Size
	{
		get 
		{
			return mDictionary.Count;
		}
	}
	/// <summary>
	/// Null means the loaded table had no row for that day.
	/// </summary>
	public static DailySignIn ReadConfigItem(int id)
	{
		if (null == mDictionary)
		{
			return null;
		}
		DailySignIn temp = null;
		if (false == mDictionary.TryGetValue(id, out temp))
		{
			return null;
		}
		return temp;
	}
}
