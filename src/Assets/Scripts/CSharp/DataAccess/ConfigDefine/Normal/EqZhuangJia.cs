/*
 * Builds a lookup of rows keyed by an integer Type, each carrying seven string fields P1 to P7,
 * from a CSV table. ReadConfig loads the bundled resource or takes raw bytes, and LoadCSV walks
 * the rows after two header lines, handing each to AddCSV. The dictionary is static, so every
 * caller of ReadConfigItem and Size shares one table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class EqZhuangJia : BaseConfig
{
protected static Dictionary<int, EqZhuangJia> mDictionary = new Dictionary<int, EqZhuangJia>();
public int Type;
public string P1;
public string P2;
public string P3;
public string P4;
public string P5;
public string P6;
public string P7;
public static void ReadConfig()
{
	TextAsset asset=UnityEngine.Resources.Load("XML/EqZhuangJia", typeof(TextAsset)) as TextAsset;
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
	EqZhuangJia var=new EqZhuangJia();
	var.Type=int.Parse(value[0]);
	var.P1=value[1];
	var.P2=value[2];
	var.P3=value[3];
	var.P4=value[4];
	var.P5=value[5];
	var.P6=value[6];
	var.P7=value[7];
	// Dictionary.Add throws on a Type already present, so a duplicate row or a second load stops
	// reading partway through the table.
	mDictionary.Add (int.Parse(value[0]),var);
}
/// <summary>
/// Same steps as the TextAsset overload except for the reader's source; it returns true in every
/// path, and failures show up as exceptions.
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
public static EqZhuangJia ReadConfigItem(int id)
{
	if( mDictionary==null)
	{
	return null;
	}
	EqZhuangJia ret=null;	
	if(!mDictionary.TryGetValue (id,out ret))
	{
	return null;
	}
	return ret;
}
}
