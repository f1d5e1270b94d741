/*
 * Loads a per-level table from CSV into a static dictionary keyed by Level, with six more integer
 * columns and one text column, Name. Either ReadConfig overload hands its source to LoadCSV, which
 * skips two header rows and turns each later row into an object in AddCSV. ReadConfigItem and Size
 * query the shared dictionary after loading.
 */
using System.Collections.Generic;
using UnityEngine;
public class PlayerLevel : BaseConfig
{
protected static Dictionary<int, PlayerLevel> mDictionary = new Dictionary<int, PlayerLevel>();
public int Level;
public int UpgrateExp;
public int LevelExp;
public int Energy;
public int RecoverEnergy;
public string Name;
public int Exp;
public int Money;
public static void ReadConfig()
{
	TextAsset asset=UnityEngine.Resources.Load("XML/PlayerLevel", typeof(TextAsset)) as TextAsset;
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
	PlayerLevel var=new PlayerLevel();
	// Column order is fixed: 0 Level, 1 UpgrateExp, 2 LevelExp, 3 Energy, 4 RecoverEnergy, 5 Name,
	// 6 Exp, 7 Money; only Name skips int.Parse, so any other non-numeric cell throws.
	var.Level=int.Parse(value[0]);
	var.UpgrateExp=int.Parse(value[1]);
	var.LevelExp=int.Parse(value[2]);
	var.Energy=int.Parse(value[3]);
	var.RecoverEnergy=int.Parse(value[4]);
	var.Name=value[5];
	var.Exp=int.Parse(value[6]);
	var.Money=int.Parse(value[7]);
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
/// Returns null for a level with no row.
/// </summary>
public static PlayerLevel ReadConfigItem(int id)
{
	if( mDictionary==null)
	{
	return null;
	}
	PlayerLevel ret=null;	
	if(!mDictionary.TryGetValue (id,out ret))
	{
	return null;
	}
	return ret;
}
}
