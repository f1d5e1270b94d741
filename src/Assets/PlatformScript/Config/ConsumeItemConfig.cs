/*
 * Stores consumable item definitions in a static dictionary keyed by item id after parsing them
 * from CSV. Each entry holds an id, effect value, name, priority, icon and description. ReadConfig
 * chooses between the bundled asset and caller-supplied bytes, and LoadCSV skips the two header
 * rows and loops over the rest. AddCSV builds and stores one entry per row.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConsumeItemConfig : BaseConfig 
{  
	//物品ID
	public int ItemId;
	//道具作用效果数值
	public int EffectNum;
	//道具名称
	public string ItemName;
	//道具优先级
	public int ItemPriority;
	//道具ICON
	public int ItemIcon;
	//道具描述
	public string ItemDesc;
	public ConsumeItemConfig()
	{
	}
	protected static Dictionary<int, ConsumeItemConfig> mDictionary = new Dictionary<int, ConsumeItemConfig>();
	public static void ReadConfig()
	{
		TextAsset asset = Resources.Load("XML/ConsumeItemConfig", typeof(TextAsset)) as TextAsset;
		LoadCSV(asset);
	}
	public static void ReadConfig (byte[] bytes) {
		LoadCSV(bytes);
	}
	protected static bool LoadCSV(TextAsset asset)
	{
		ByteReader reader = new ByteReader(asset);
		// The first two rows are headers, so data starts at the third row; the loop stops when
		// ReadCSV returns null.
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
		ConsumeItemConfig temp = new ConsumeItemConfig();
		// Columns 0, 1, 3 and 4 must be integers, while 2 and 5 are kept as text.
		temp.ItemId = int.Parse(value[0]);
		temp.EffectNum = int.Parse(value[1]);
		temp.ItemName = value[2];
		temp.ItemPriority = int.Parse(value[3]);
		temp.ItemIcon = int.Parse(value[4]);
		temp.ItemDesc = value[5];
		// A duplicate item id throws here, so the file must hold each id once.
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
	/// Returns null for an id that is not present.
	/// </summary>
	public static ConsumeItemConfig ReadConfigItem(int id)
	{
		if (null == mDictionary)
		{
			return null;
		}
		ConsumeItemConfig temp = null;
		if (false == mDictionary.TryGetValue(id, out temp))
		{
			return null;
		}
		return temp;
	}
}
