/*
 * Loads the tank table from CSV into a static dictionary keyed by the first column, Type, and
 * returns entries by that key. Both ReadConfig overloads end in a LoadCSV that discards the first
 * row, reads the second as header names, and passes each later row to AddCSV until ReadCSV yields
 * null. AddCSV reads fields by fixed index, 0 through 21, so each row needs at least 22 fields in
 * the declared order. The header names are not used to find them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TankBaseInfo : BaseConfig
{
    public int Type;
    public int MaxHp;
    public int Damage;
    public int ReloadCd;
    public int SpeedMove;
    public int RotationBody;
    public int RotationTurret;
    public int Gold;
    public int Score;
    public int Coin;
    public int PriceType;
    public int Cost1;
    public int Cost2;
    public int Cost3;
    public int Cost4;
    public int Cost5;
    public int EqMaxLevel;
    public float MoneyIncRate;
    public int Unlock;
    public int Level;
    public string Name;
    public int Display;
    protected static Dictionary<int, TankBaseInfo> mDictionary = new Dictionary<int, TankBaseInfo>();

    public TankBaseInfo() { }

    public static void ReadConfig()
    {
        TextAsset asset = Resources.Load("XML/TankBaseInfo", typeof(TextAsset)) as TextAsset;
        LoadCSV(asset);
    }

    public static void ReadConfig(byte[] bytes)
    {
        LoadCSV(bytes);
    }

    /// <summary>
    /// Needs at least two rows before the data, because values.size is read from the second row
    /// without a null check.
    /// </summary>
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

    protected static void AddCSV(BetterList<string> value, string[] attributes)
    {
        TankBaseInfo config = new TankBaseInfo();
        config.Type = int.Parse(value[0]);
        config.MaxHp = int.Parse(value[1]);
        config.Damage = int.Parse(value[2]);
        config.ReloadCd = int.Parse(value[3]);
        config.SpeedMove = int.Parse(value[4]);
        config.RotationBody = int.Parse(value[5]);
        config.RotationTurret = int.Parse(value[6]);
        config.Gold = int.Parse(value[7]);
        config.Score = int.Parse(value[8]);
        config.Coin = int.Parse(value[9]);
        config.PriceType = int.Parse(value[10]);
        config.Cost1 = int.Parse(value[11]);
        config.Cost2 = int.Parse(value[12]);
        config.Cost3 = int.Parse(value[13]);
        config.Cost4 = int.Parse(value[14]);
        config.Cost5 = int.Parse(value[15]);
        config.EqMaxLevel = int.Parse(value[16]);
        // Parsed with the invariant culture, so a value written as 1.5 reads as 1.5 even where the
        // locale uses a comma as decimal separator; the int.Parse calls use the current culture.
        config.MoneyIncRate = float.Parse(value[17], System.Globalization.CultureInfo.InvariantCulture);
        config.Unlock = int.Parse(value[18]);
        config.Level = int.Parse(value[19]);
        // Kept as the raw field text, with no trimming or parsing.
        config.Name = value[20];
        config.Display = int.Parse(value[21]);
        // Type doubles as the key, so two rows with the same Type make Add throw and abort the
        // load.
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

    /// <summary>
    /// Returns null for an id that was never loaded, including when ReadConfig has not yet run.
    /// </summary>
    public static TankBaseInfo ReadConfigItem(int id)
    {
        if (mDictionary == null)
            return null;
        TankBaseInfo outvalue = null;
        if (!mDictionary.TryGetValue(id, out outvalue))
            return null;
        return outvalue;
    }
}
