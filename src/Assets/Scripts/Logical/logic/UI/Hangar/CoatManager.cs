/*
 * Builds the coat catalogue once and serves filtered views of it. Initialize creates an empty coat
 * of type 0 followed by one coat per type from 1 to Coats.Size, then splits all of them into
 * special and common lists by IsSpecial. Initialize must run before any getter, since the lists
 * stay null until then. GetTankCoats merges the common list with a tank's own special coats, which
 * it resolves through SpCoatCovert and GetCoatByType.
 */
using UnityEngine;
using OzNet.Client;
using game_common.net_msg;
using System;

public class CoatManager{

    private BetterList<Coat> mCoatList;
    
    private BetterList<Coat> mSpecialCoatList;

    private BetterList<Coat> mCommonCoatList;

    private int Size;

    public static CoatManager instance
    {
        get
        {
            return NSingleton.GetScriptSingleton<CoatManager>(true);
        }
    }

    public void Initialize()
    {
        mCoatList = new BetterList<Coat>();        // 包含一个空涂装
        mSpecialCoatList = new BetterList<Coat>();
        mCommonCoatList = new BetterList<Coat>();

        // Size excludes the empty coat, so mCoatList holds Size + 1 entries and the loops over it
        // run to Size + 1.
        Size = Coats.Size;

        Coat clear = new Coat(null, 0);
        mCoatList.Add(clear);
        
        for (int i = 0; i < Size; i++)
        {
            Coat coat = new Coat(null, i + 1);
            mCoatList.Add(coat);
        }

        for (int i = 0; i < Size + 1; i++)
        {
            Coat coat = mCoatList[i];
            if (coat.IsSpecial())
            {
                mSpecialCoatList.Add(coat);
            }
            else
            {
                mCommonCoatList.Add(coat);
            }
        }
    }

    public Coat[] GetCommonCoats()
    {
        return mCommonCoatList.ToArray();
    }

    /// <summary>
    /// 包含一个空皮肤置于第一位
    /// </summary>
    public Coat[] GetCoats()
    {
        return mCoatList.ToArray();
    }

    /// <summary>
    /// 坦克涂装包含共通涂装 + 专属皮肤
    /// </summary>
    public Coat[] GetTankCoats(int type)
    {
        BlueprintTankBaseInfo tank = BlueprintTankBaseInfo.ReadConfigItem(type);
        BetterList<Coat> temp = new BetterList<Coat>();
        Coat[] specialCoats = SpCoatCovert(tank.SpCoat.ToString());
        temp.AddRange(GetCommonCoats());
        foreach (Coat coat in specialCoats)
        {
            // Inserting each coat at index 1 keeps element 0 of the common list first and reverses
            // the descending sort: a setting of "3,5" sorts to 5,3 and ends as common[0], 3, 5,
            // then the remaining common coats.
            temp.Insert(1, coat);
        }
        return temp.ToArray();
    }

    public Coat[] SpCoatCovert(string spCoat)
    {
        BetterList<Coat> spCoats = new BetterList<Coat>();
        string[] covertList = spCoat.Split(new char[] { ',' });
        foreach (string s in covertList)
        {
            int coat = int.Parse(s.ToString());
            // Zero and negative entries are skipped, so "0" yields no special coats; a non-numeric
            // entry makes int.Parse throw.
            if (coat > 0)
            {
                spCoats.Add(GetCoatByType(coat));
            }
        }
        spCoats.Sort(delegate(Coat left, Coat right) 
        {
            return -left.Type.CompareTo(right.Type);
        });
        return spCoats.ToArray();
    }

    /// <summary>
    /// 特殊涂装 不包含空涂装
    /// </summary>
    public Coat[] GetSpecialCoats()
    {
        return mSpecialCoatList.ToArray();
    }

    public Coat GetCoatByType(int type)
    {
        for (int i = 0; i < Size + 1; i++)
        {
            Coat coat = mCoatList[i];
            if (coat != null && coat.Type == type)
            {
                return coat;
            }
        }
        // Returns null when type lies outside 0..Size.
        return null;
    }
}
