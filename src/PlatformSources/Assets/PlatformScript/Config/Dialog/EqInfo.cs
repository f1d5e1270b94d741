/*
 * Loads rows of a type key followed by eight text cells into EqInfo entries, stored in a static
 * dictionary keyed by type. Only the key is parsed as a number; P1 to P7 and A keep the raw cell
 * strings for callers to interpret. ReadConfig, LoadCSV and AddCSV run in that order for each
 * load, and ReadConfigItem returns an entry or null.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class EqInfo : BaseConfig 
{  
	//type Key
	public int Type;
	//P1
	public string P1;
	//P2
	public string P2;
	//P3
	public string P3;
	//P4
	public string P4;
	//P5
	public string P5;
	//P6
	public string P6;
	//P7
	public string P7;
	//A
	public string A;
	public EqInfo()
	{
	}
	protected static Dictionary<int, EqInfo> mDictionary = new Dictionary<int, EqInfo>();
	public static void ReadConfig()
	{
		TextAsset asset = Resources.Load("XML/EqInfo", typeof(TextAsset)) as TextAsset;
		LoadCSV(asset);
	}
	public static void ReadConfig (byte[] bytes) {
		LoadCSV(bytes);
	}
	protected static bool LoadCSV(TextAsset asset)
	{
		ByteReader reader = new ByteReader(asset);
		// Rows one and two are consumed before the loop, so they never become entries.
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
		EqInfo temp = new EqInfo();
		// Columns 1 to 8 go to P1 through P7 and then A without parsing, so these cells cannot
		// make the load fail.
		temp.Type = int.Parse(value[0]);
		temp.P1 = value[1];
		temp.P2 = value[2];
		temp.P3 = value[3];
		temp.P4 = value[4];
		temp.P5 = value[5];
		temp.P6 = value[6];
		temp.P7 = value[7];
		temp.A = value[8];
		// Adding the same type twice, from a duplicate row or a repeated load, throws.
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
	/// Null when the type is absent.
	/// </summary>
	public static EqInfo ReadConfigItem(int id)
	{
		if (null == mDictionary)
		{
			return null;
		}
		EqInfo temp = null;
		if (false == mDictionary.TryGetValue(id, out temp))
		{
			return null;
		}
		return temp;
	}
}
