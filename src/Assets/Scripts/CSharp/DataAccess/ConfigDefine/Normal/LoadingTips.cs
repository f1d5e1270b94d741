/*
 * Loads numbered tip strings from CSV into a static dictionary keyed by Num, so callers can fetch
 * a tip with ReadConfigItem. ReadConfig supplies either the bundled resource or raw bytes to
 * LoadCSV, which skips two header rows and sends each later row to AddCSV.
 */
using System.Collections.Generic;
using UnityEngine;
public class LoadingTips : BaseConfig
{
protected static Dictionary<int, LoadingTips> mDictionary = new Dictionary<int, LoadingTips>();
public int Num;
public string Tips;
public static void ReadConfig()
{
	TextAsset asset=UnityEngine.Resources.Load("XML/LoadingTips", typeof(TextAsset)) as TextAsset;
	LoadCSV(asset); 
}
public static void ReadConfig(byte[] bytes)
{
	LoadCSV(bytes );
}
protected static bool LoadCSV(TextAsset asset)
{
	ByteReader reader=new ByteReader(asset );
	BetterList<string> line = reader.ReadCSV();
	BetterList<string> attrSet = reader.ReadCSV();
	int attrNum = attrSet.size;
	string[] attrs = new string[attrNum];
	for(int i=0; i<attrNum; ++i)
	{
		attrs[i] = attrSet[i];
	}
	BetterList<string> record=reader.ReadCSV ();
	while( record!=null)
	{
		AddCSV(record,attrs );
		record=reader.ReadCSV ();
	}
	return true;
}
protected static void AddCSV(BetterList<string> value,string[] attributes)
{
	LoadingTips var=new LoadingTips();
	var.Num=int.Parse(value[0]);
	// The tip text is stored as read; Num from column 0 is the key, so row 7,Hello maps 7 to
	// Hello.
	var.Tips=value[1];
	mDictionary.Add (int.Parse(value[0]),var);
}
protected static bool LoadCSV(byte[] bytes)
{
	ByteReader reader=new ByteReader(bytes );
	BetterList<string> line = reader.ReadCSV();
	BetterList<string> attrSet = reader.ReadCSV();
	int attrNum = attrSet.size;
	string[] attrs = new string[attrNum];
	for(int i=0; i<attrNum; ++i)
	{
		attrs[i] = attrSet[i];
	}
	BetterList<string> record=reader.ReadCSV ();
	while( record!=null)
	{
		AddCSV(record,attrs );
		record=reader.ReadCSV ();
	}
	return true;
}
/// <summary>
/// Counts loaded tips; it is zero before any load.
/// </summary>
public static int  Size
{
	get
	{
	return mDictionary.Count;
	}
}
/// <summary>
/// Null for a Num with no tip.
/// </summary>
public static LoadingTips ReadConfigItem(int id)
{
	if( mDictionary==null)
	{
	return null;
	}
	LoadingTips ret=null;	
	if(!mDictionary.TryGetValue (id,out ret))
	{
	return null;
	}
	return ret;
}
}
