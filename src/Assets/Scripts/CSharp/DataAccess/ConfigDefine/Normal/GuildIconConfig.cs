/*
 * Keeps a table of Type to Gold integer pairs, read from CSV into a static dictionary keyed by
 * Type. Both ReadConfig overloads end in LoadCSV, which skips two header rows and hands each later
 * row to AddCSV; ReadConfigItem and Size then read that dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class GuildIconConfig : BaseConfig
{
protected static Dictionary<int, GuildIconConfig> mDictionary = new Dictionary<int, GuildIconConfig>();
public int Type;
public int Gold;
public static void ReadConfig()
{
	TextAsset asset=UnityEngine.Resources.Load("XML/GuildIconConfig", typeof(TextAsset)) as TextAsset;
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
	GuildIconConfig var=new GuildIconConfig();
	// Row 3,200 stores Type 3 with Gold 200 under key 3.
	var.Type=int.Parse(value[0]);
	var.Gold=int.Parse(value[1]);
	mDictionary.Add (int.Parse(value[0]),var);
}
/// <summary>
/// Mirrors the TextAsset overload, only the ByteReader is built from bytes; it returns true
/// whenever it finishes, and parse or duplicate-key errors escape as exceptions.
/// </summary>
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
public static int  Size
{
	get
	{
	return mDictionary.Count;
	}
}
/// <summary>
/// Returns null when Type is absent.
/// </summary>
public static GuildIconConfig ReadConfigItem(int id)
{
	if( mDictionary==null)
	{
	return null;
	}
	GuildIconConfig ret=null;	
	if(!mDictionary.TryGetValue (id,out ret))
	{
	return null;
	}
	return ret;
}
}
