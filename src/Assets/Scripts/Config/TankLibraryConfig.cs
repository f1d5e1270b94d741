/*
 * Loads a two-column CSV table, Num and Gold, into a static dictionary keyed by Num, and looks
 * rows up by that key. ReadConfig takes the data from the Resources text asset or from a byte
 * array. LoadCSV skips one row, reads a header row it does not use further, then calls AddCSV for
 * each row until the reader returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class TankLibraryConfig : BaseConfig
{
    public int Num;
    public int Gold;
    protected static Dictionary<int, TankLibraryConfig> mDictionary = new Dictionary<int, TankLibraryConfig>();

    public TankLibraryConfig() { }

    public static void ReadConfig()
    {
        TextAsset asset = Resources.Load("XML/TankLibraryConfig", typeof(TextAsset)) as TextAsset;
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
    /// Example: a row 5,200 becomes Num 5 and Gold 200 under key 5; any extra columns are ignored.
    /// </summary>
    protected static void AddCSV(BetterList<string> value, string[] attributes)
    {
        TankLibraryConfig config = new TankLibraryConfig();
        config.Num = int.Parse(value[0]);
        config.Gold = int.Parse(value[1]);
        // A repeated Num throws from Add. The dictionary is static and never cleared, so
        // ReadConfig must run only once or its first row collides with the earlier load.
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

    /// <summary>
    /// Count of loaded rows; zero before ReadConfig.
    /// </summary>
    public static int Size { get { return mDictionary.Count; } }

    public static TankLibraryConfig ReadConfigItem(int id)
    {
        if (mDictionary == null)
            return null;
        TankLibraryConfig outvalue = null;
        if (!mDictionary.TryGetValue(id, out outvalue))
            return null;
        return outvalue;
    }
}
