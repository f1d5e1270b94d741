/*
 * Reads CSV rows of an integer Type and two text fields, Text and ExText, into a static dictionary
 * keyed by Type. ReadConfig feeds the bundled resource or raw bytes to LoadCSV, which skips two
 * header rows and gives each later row to AddCSV; ReadConfigItem then looks rows up by Type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Quest : BaseConfig
{
protected static Dictionary<int, Quest> mDictionary = new Dictionary<int, Quest>();
public int Type;
public string Text;
public string ExText;
public static void ReadConfig()
{
	TextAsset asset=UnityEngine.Resources.Load("XML/Quest", typeof(TextAsset)) as TextAsset;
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
	Quest var=new Quest();
	// Row 4,Go,More gives Type 4, Text Go and ExText More under key 4; the text cells are not
	// parsed.
	var.Type=int.Parse(value[0]);
	var.Text=value[1];
	var.ExText=value[2];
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
public static int  Size
{
	get
	{
	return mDictionary.Count;
	}
}
/// <summary>
/// Returns null when Type was never loaded, and the dictionary stays empty until a ReadConfig call.
/// </summary>
public static Quest ReadConfigItem(int id)
{
	if( mDictionary==null)
	{
	return null;
	}
	Quest ret=null;	
	if(!mDictionary.TryGetValue (id,out ret))
	{
	return null;
	}
	return ret;
}
}
