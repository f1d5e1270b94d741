/*
 * Parses a table into EqCost entries and keeps them in a static dictionary for lookup, keyed by
 * the first column. Each entry holds that key in Level and eight integer costs from the next eight
 * columns. LoadCSV, reached from either ReadConfig overload, drops the first row and records the
 * second as headers. AddCSV then turns every following row into one entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class EqCost : BaseConfig 
{  
	//id 品质 (i!9)
	public int Level;
	//cost 强化 (n!9)
	public int Cost1;
	//hp 生命 (n+!9)
	public int Cost2;
	//damage 炮管战斗 (n+!9)
	public int Cost3;
	//resist 炮塔装甲 (n+!9)
	public int Cost4;
	//reload 炮塔战斗 (n+!9)
	public int Cost5;
	//speed 车身速度 (n+!9)
	public int Cost6;
	//turnrate 炮塔移速 (n+!9)
	public int Cost7;
	//armor 车身装甲 (n+!9)
	public int Cost8;
	public EqCost()
	{
	}
	protected static Dictionary<int, EqCost> mDictionary = new Dictionary<int, EqCost>();
	public static void ReadConfig()
	{
		TextAsset asset = Resources.Load("XML/EqCost", typeof(TextAsset)) as TextAsset;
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
		EqCost temp = new EqCost();
		// Nine columns in fixed order, all parsed as int: Cost1 comes from column 1 and Cost8 from
		// column 8. Inserting a column in the middle shifts every later field.
		temp.Level = int.Parse(value[0]);
		temp.Cost1 = int.Parse(value[1]);
		temp.Cost2 = int.Parse(value[2]);
		temp.Cost3 = int.Parse(value[3]);
		temp.Cost4 = int.Parse(value[4]);
		temp.Cost5 = int.Parse(value[5]);
		temp.Cost6 = int.Parse(value[6]);
		temp.Cost7 = int.Parse(value[7]);
		temp.Cost8 = int.Parse(value[8]);
		// Keyed by Level; a repeated level throws ArgumentException and ends the load there.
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
	/// The id here is the Level value, and an unknown level returns null.
	/// </summary>
	public static EqCost ReadConfigItem(int id)
	{
		if (null == mDictionary)
		{
			return null;
		}
		EqCost temp = null;
		if (false == mDictionary.TryGetValue(id, out temp))
		{
			return null;
		}
		return temp;
	}
}
