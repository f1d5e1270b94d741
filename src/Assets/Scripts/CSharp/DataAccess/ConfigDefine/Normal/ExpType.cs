/*
 * Holds a table of integer Level and Time1 pairs, loaded from CSV into a static dictionary keyed
 * by Level. ReadConfig gets the text either from the bundled resource or from caller bytes;
 * LoadCSV drops two header rows and feeds every remaining row to AddCSV. ReadConfigItem and Size
 * then query that dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
public class ExpType : BaseConfig
{
protected static Dictionary<int, ExpType> mDictionary = new Dictionary<int, ExpType>();
public int Level;
public int Time1;
public static void ReadConfig()
{
	TextAsset asset=UnityEngine.Resources.Load("XML/ExpType", typeof(TextAsset)) as TextAsset;
	LoadCSV(asset); 
}
public static void ReadConfig(byte[] bytes)
{
	LoadCSV(bytes );
}
protected static bool LoadCSV(TextAsset asset)
{
	ByteReader reader=new ByteReader(asset );
	// Two header rows are consumed before the data loop; the second is copied into attrs and
	// passed along with each record.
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
	ExpType var=new ExpType();
	var.Level=int.Parse(value[0]);
	var.Time1=int.Parse(value[1]);
	// The key is parsed again from column 0, so it always equals Level.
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
public static ExpType ReadConfigItem(int id)
{
	if( mDictionary==null)
	{
	return null;
	}
	ExpType ret=null;	
	if(!mDictionary.TryGetValue (id,out ret))
	{
	return null;
	}
	return ret;
}
}
