/*
 * Loads a table of six integer columns, Type, EffectType, Rate, Level, Time and Price, from CSV
 * into a static dictionary keyed by Type. LoadCSV, called by both ReadConfig overloads, skips two
 * header rows and passes each remaining row to AddCSV until ReadCSV returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Signs : BaseConfig
{
protected static Dictionary<int, Signs> mDictionary = new Dictionary<int, Signs>();
public int Type;
public int EffectType;
public int Rate;
public int Level;
public int Time;
public int Price;
public static void ReadConfig()
{
	TextAsset asset=UnityEngine.Resources.Load("XML/Signs", typeof(TextAsset)) as TextAsset;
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
	Signs var=new Signs();
	// Every cell is parsed with int.Parse, so an empty or text cell throws; row 2,1,30,5,60,100
	// gives Type 2, Rate 30 and Price 100 under key 2.
	var.Type=int.Parse(value[0]);
	var.EffectType=int.Parse(value[1]);
	var.Rate=int.Parse(value[2]);
	var.Level=int.Parse(value[3]);
	var.Time=int.Parse(value[4]);
	var.Price=int.Parse(value[5]);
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
	// Loops until ReadCSV returns null; the method returns true in every path that completes.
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
public static Signs ReadConfigItem(int id)
{
	if( mDictionary==null)
	{
	return null;
	}
	Signs ret=null;	
	if(!mDictionary.TryGetValue (id,out ret))
	{
	return null;
	}
	return ret;
}
}
