/*
 * A lazily created singleton. OnInit reads a CSV text asset once into lists keyed by column
 * header, and Get hands out a random entry from one named list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 随机取名：从 TextAssets/RandomName 读出各部分的候选字(First 姓, Middle 男名, Last 女名)
/// </summary>
public class NameSelector
{
    private static NameSelector _instance;
    public static NameSelector instance
    {
        get
        {
            if (_instance == null)
                _instance = new NameSelector();
            return _instance;
        }
    }

    private Dictionary<string, List<string>> mParts;

    public void OnInit()
    {
        if (mParts != null)
            return;
        mParts = new Dictionary<string, List<string>>();
        ByteReader reader = new ByteReader(Resources.Load("TextAssets/RandomName", typeof(TextAsset)) as TextAsset);
        // The first row is read and thrown away; the second row supplies the keys.
        reader.ReadCSV();
        BetterList<string> keys = reader.ReadCSV();
        for (int i = 0; i < keys.size; i++)
            mParts[keys[i]] = new List<string>();
        BetterList<string> row;
        while ((row = reader.ReadCSV()) != null)
        {
            // Cells beyond the header count are ignored and empty cells are skipped, so columns
            // may differ in length.
            for (int i = 0; i < row.size && i < keys.size; i++)
            {
                if (!string.IsNullOrEmpty(row[i]))
                    mParts[keys[i]].Add(row[i]);
            }
        }
    }

    public string Get(string part)
    {
        List<string> list;
        // Returns empty when OnInit has not run, the key is unknown, or its list has no entries.
        if (mParts == null || !mParts.TryGetValue(part, out list) || list.Count == 0)
            return string.Empty;
        return list[Random.Range(0, list.Count)];
    }
}
