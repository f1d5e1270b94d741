/*
 * Builds one Sign for each index from 0 through Signs.Size inclusive, so the list holds Size + 1
 * entries with badge 0 first. Initialize clears the list first, so calling it again adds no
 * duplicates.
 */
using System.Collections.Generic;

/// <summary>
/// 徽章: 0 号为无徽章, 其后为 Signs 表
/// </summary>
public class SignManager
{
    private List<Sign> mSigns = new List<Sign>();

    public static SignManager instance
    {
        get
        {
            return NSingleton.GetScriptSingleton<SignManager>(true);
        }
    }

    public void Initialize()
    {
        mSigns.Clear();
        for (int i = 0; i <= Signs.Size; i++)
        {
            mSigns.Add(new Sign(null, i));
        }
    }

    public Sign[] GetSigns()
    {
        return mSigns.ToArray();
    }
}
