/*
 * Maps each coat type to its effect id, rate mode, max level, duration, price and coat tier,
 * parsed from a CSV table into a static dictionary. Loading runs ReadConfig, then LoadCSV, which
 * skips two header rows and calls AddCSV per data row. Lookups go through ReadConfigItem by type.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Coats : BaseConfig 
{  
	//ID(i!15)
	public int Type;
	//效果ID
	public int EffectType;
	//加成	1/2/3/4	对应	=/*/+/-
	public int Rate;
	//最大等级
	public int Level;
	//持续时间
	public int Time;
	//价格
	public int Price;
	//翻盖级数
	public int CoatType;
	public Coats()
	{
	}
	protected static Dictionary<int, Coats> mDictionary = new Dictionary<int, Coats>();
	public static void ReadConfig()
	{
		TextAsset asset = Resources.Load("XML/Coats", typeof(TextAsset)) as TextAsset;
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
		Coats temp = new Coats();
		// All seven columns are parsed as int, so a decimal such as 1.5 in any of them throws
		// FormatException and stops the load at that row.
		temp.Type = int.Parse(value[0]);
		temp.EffectType = int.Parse(value[1]);
		temp.Rate = int.Parse(value[2]);
		temp.Level = int.Parse(value[3]);
		temp.Time = int.Parse(value[4]);
		temp.Price = int.Parse(value[5]);
		temp.CoatType = int.Parse(value[6]);
		// Type doubles as the key, and Add rejects a second row with the same type by throwing.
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
	/// Counts loaded rows; it stays 0 until a load has added at least one row.
	/// </summary>
	public static int Size
	{
		get 
		{
			return mDictionary.Count;
		}
	}
	/// <summary>
	/// A type absent from every loaded table gives null.
	/// </summary>
	public static Coats ReadConfigItem(int id)
	{
		if (null == mDictionary)
		{
			return null;
		}
		Coats temp = null;
		if (false == mDictionary.TryGetValue(id, out temp))
		{
			return null;
		}
		return temp;
	}
}
