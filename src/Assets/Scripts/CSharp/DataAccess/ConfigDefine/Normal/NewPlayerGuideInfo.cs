/*
 * Loads rows from CSV into a static dictionary keyed by Id, each row mixing integer fields (Modal,
 * Trigger, Click, Type) with text fields (Tip, Title, Position). ReadConfig routes either the
 * bundled resource or caller bytes into LoadCSV, which skips two header rows and calls AddCSV for
 * every later row until ReadCSV returns null. ReadConfigItem then returns the entry for an Id or
 * null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class NewPlayerGuideInfo : BaseConfig
{
protected static Dictionary<int, NewPlayerGuideInfo> mDictionary = new Dictionary<int, NewPlayerGuideInfo>();
public int Id;
public string Tip;
public string Title;
public int Modal;
public int Trigger;
public int Click;
public string Position;
public int Type;
public static void ReadConfig()
{
	TextAsset asset=UnityEngine.Resources.Load("XML/NewPlayerGuideInfo", typeof(TextAsset)) as TextAsset;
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
	NewPlayerGuideInfo var=new NewPlayerGuideInfo();
	// Columns 0, 3, 4, 5 and 7 must parse as integers or int.Parse throws; columns 1, 2 and 6 are
	// kept as text, so Position is stored unparsed.
	var.Id=int.Parse(value[0]);
	var.Tip=value[1];
	var.Title=value[2];
	var.Modal=int.Parse(value[3]);
	var.Trigger=int.Parse(value[4]);
	var.Click=int.Parse(value[5]);
	var.Position=value[6];
	var.Type=int.Parse(value[7]);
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
/// Number of entries loaded.
/// </summary>
public static int  Size
{
	get
	{
	return mDictionary.Count;
	}
}
public static NewPlayerGuideInfo ReadConfigItem(int id)
{
	if( mDictionary==null)
	{
	return null;
	}
	NewPlayerGuideInfo ret=null;	
	if(!mDictionary.TryGetValue (id,out ret))
	{
	return null;
	}
	return ret;
}
}
