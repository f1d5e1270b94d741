/*
 * Loads CSV rows, each with integer Rank, Money, Gold and MaxPlayerNum, into a static dictionary
 * keyed by Rank. ReadConfig picks the resource or a byte array, LoadCSV skips two header rows and
 * calls AddCSV per record, and ReadConfigItem serves lookups afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
public class GuildConfig : BaseConfig
{
protected static Dictionary<int, GuildConfig> mDictionary = new Dictionary<int, GuildConfig>();
public int Rank;
public int Money;
public int Gold;
public int MaxPlayerNum;
public static void ReadConfig()
{
	TextAsset asset=UnityEngine.Resources.Load("XML/GuildConfig", typeof(TextAsset)) as TextAsset;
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
	GuildConfig var=new GuildConfig();
	// Rank doubles as the key, so ranks must be unique; a repeat makes Dictionary.Add throw.
	var.Rank=int.Parse(value[0]);
	var.Money=int.Parse(value[1]);
	var.Gold=int.Parse(value[2]);
	var.MaxPlayerNum=int.Parse(value[3]);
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
/// Number of ranks loaded; it stays zero until a ReadConfig call adds rows.
/// </summary>
public static int  Size
{
	get
	{
	return mDictionary.Count;
	}
}
/// <summary>
/// Null means no row for that Rank, including before loading.
/// </summary>
public static GuildConfig ReadConfigItem(int id)
{
	if( mDictionary==null)
	{
	return null;
	}
	GuildConfig ret=null;	
	if(!mDictionary.TryGetValue (id,out ret))
	{
	return null;
	}
	return ret;
}
}
