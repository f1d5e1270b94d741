/*
 * Loads the reload upgrade table from CSV into a static dictionary keyed by each row's Type, and
 * hands rows back by that key. Both ReadConfig overloads reach a LoadCSV that skips one row and
 * treats the second as headers. LoadCSV then passes every following row to AddCSV, and the loop
 * ends when ReadCSV returns null. AddCSV parses seven integers by position and ignores the header
 * names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UpReloadConfig : BaseConfig
{
    public int Type;
    public int RequireNum;
    public int RequireItem;
    public int ItemNum;
    public int UpAttribute;
    public int DownAttribute;
    public int MakeCoin;
    protected static Dictionary<int, UpReloadConfig> mDictionary = new Dictionary<int, UpReloadConfig>();

    public UpReloadConfig() { }

    public static void ReadConfig()
    {
        TextAsset asset = Resources.Load("XML/UpReloadConfig", typeof(TextAsset)) as TextAsset;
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
        // Loops until ReadCSV returns null; each non-null row, even a short one, goes to AddCSV.
        while (values != null)
        {
            AddCSV(values, attributes);
            values = reader.ReadCSV();
        }
        return true;
    }

    protected static void AddCSV(BetterList<string> value, string[] attributes)
    {
        UpReloadConfig config = new UpReloadConfig();
        config.Type = int.Parse(value[0]);
        config.RequireNum = int.Parse(value[1]);
        config.RequireItem = int.Parse(value[2]);
        config.ItemNum = int.Parse(value[3]);
        config.UpAttribute = int.Parse(value[4]);
        config.DownAttribute = int.Parse(value[5]);
        config.MakeCoin = int.Parse(value[6]);
        // Dictionary.Add rejects a Type already loaded, so the table must have unique Types and be
        // loaded only once.
        mDictionary.Add(int.Parse(value[0]), config);
    }

    /// <summary>
    /// Same steps as the TextAsset overload but reading from a byte array, so an edit to one must
    /// be mirrored in the other.
    /// </summary>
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

    /// <summary>
    /// Null for any id not in the table; the dictionary is created with the class, so before
    /// loading it is empty rather than null.
    /// </summary>
    public static UpReloadConfig ReadConfigItem(int id)
    {
        if (mDictionary == null)
            return null;
        UpReloadConfig outvalue = null;
        if (!mDictionary.TryGetValue(id, out outvalue))
            return null;
        return outvalue;
    }
}
