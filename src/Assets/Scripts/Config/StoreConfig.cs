/*
 * Reads the store table from CSV into a static dictionary keyed by each row's first column, and
 * answers lookups by that key. ReadConfig picks the source, either the Resources text asset or a
 * byte array, and hands it to the matching LoadCSV. LoadCSV skips one row, keeps the second as
 * header names and feeds every remaining row to AddCSV until the reader returns null. AddCSV maps
 * columns by position only, so the file's column order must match the field order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreConfig : BaseConfig
{
    public int Type;
    public int Money;
    public int MoneyType;
    public int Reward;
    public int RewardType;
    public int Rate;
    protected static Dictionary<int, StoreConfig> mDictionary = new Dictionary<int, StoreConfig>();

    public StoreConfig() { }

    public static void ReadConfig()
    {
        TextAsset asset = Resources.Load("XML/StoreConfig", typeof(TextAsset)) as TextAsset;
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
    /// For a row 3,100,1,50,2,10 this gives Type 3, Money 100, MoneyType 1, Reward 50, RewardType 2
    /// and Rate 10, stored under key 3.
    /// </summary>
    protected static void AddCSV(BetterList<string> value, string[] attributes)
    {
        StoreConfig config = new StoreConfig();
        config.Type = int.Parse(value[0]);
        config.Money = int.Parse(value[1]);
        config.MoneyType = int.Parse(value[2]);
        config.Reward = int.Parse(value[3]);
        config.RewardType = int.Parse(value[4]);
        config.Rate = int.Parse(value[5]);
        // The key repeats Type, so Type values must be unique or Add throws and aborts the load.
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

    public static StoreConfig ReadConfigItem(int id)
    {
        if (mDictionary == null)
            return null;
        StoreConfig outvalue = null;
        if (!mDictionary.TryGetValue(id, out outvalue))
            return null;
        return outvalue;
    }
}
