/*
 * Builds a static lookup of VIP level rows from CSV, keyed by the Level in the first column.
 * ReadConfig reads the Resources asset or supplied bytes through LoadCSV. LoadCSV throws away the
 * first row, stores the second as column names and hands every following row to AddCSV until
 * ReadCSV returns null. Lookups go through ReadConfigItem, which gives null for a level that is
 * not in the table.
 */
using System.Collections.Generic;
using UnityEngine;

public class VipLevel : BaseConfig
{
    public int Level;
    public int UpgrateExp;
    public int LevelExp;
    protected static Dictionary<int, VipLevel> mDictionary = new Dictionary<int, VipLevel>();

    public VipLevel() { }

    public static void ReadConfig()
    {
        TextAsset asset = Resources.Load("XML/VipLevel", typeof(TextAsset)) as TextAsset;
        LoadCSV(asset);
    }

    public static void ReadConfig(byte[] bytes)
    {
        LoadCSV(bytes);
    }

    protected static bool LoadCSV(UnityEngine.TextAsset asset)
    {
        ByteReader reader = new ByteReader(asset);
        // skip
        BetterList<string> values = reader.ReadCSV();
        values = reader.ReadCSV();
        int size = values.size;
        string[] attributes = new string[size];
        for (int i = 0; i < size; i++)
        {
            attributes[i] = values[i];
        }

        // config row
        values = reader.ReadCSV();
        while (values != null)
        {
            AddCSV(values, attributes);
            values = reader.ReadCSV();
        }
        return true;
    }

    /// <summary>
    /// Columns are read by position: a row 2,500,1200 yields Level 2, UpgrateExp 500 and LevelExp
    /// 1200, keyed 2.
    /// </summary>
    protected static void AddCSV(BetterList<string> value, string[] attributes)
    {
        VipLevel config = new VipLevel();
        config.Level = int.Parse(value[0]);
        config.UpgrateExp = int.Parse(value[1]);
        config.LevelExp = int.Parse(value[2]);
        // Add throws on a level already present, which also happens if the table is loaded twice,
        // since the dictionary persists.
        mDictionary.Add(int.Parse(value[0]), config);
    }

    protected static bool LoadCSV(byte[] bytes)
    {
        ByteReader reader = new ByteReader(bytes);
        // skip
        BetterList<string> values = reader.ReadCSV();
        values = reader.ReadCSV();
        int size = values.size;
        string[] attributes = new string[size];
        for (int i = 0; i < size; i++)
        {
            attributes[i] = values[i];
        }

        // config row
        values = reader.ReadCSV();
        while (values != null)
        {
            AddCSV(values, attributes);
            values = reader.ReadCSV();
        }
        return true;
    }

    public static int Size { get { return mDictionary.Count; } }

    public static VipLevel ReadConfigItem(int id)
    {
        if (mDictionary == null)
            return null;
        VipLevel outvalue = null;
        if (!mDictionary.TryGetValue(id, out outvalue))
            return null;
        return outvalue;
    }
}
