/*
 * Wraps PlayerPrefs for flags and strings. Booleans are stored as int 1 or 0, enum keys use the
 * member's name, and daily flags store the current game-day date, so they lapse by themselves.
 */
using UnityEngine;

/// <summary>
/// 本地存储的玩家设置与标记 (PlayerPrefs); 每日标记只在当天 (TimerTicker 的游戏日) 有效
/// </summary>
public class LocalData
{
    public enum DataType
    {
        NewGuild,       //新手教学战斗已完成
    }

    public static readonly string LAST_AREA_ID = "Last_Area_ID";

    public static LocalData instance
    {
        get { return NSingleton.GetScriptSingleton<LocalData>(); }
    }

    //当前的游戏日 (每天 TimerTicker.UPDATE_HOUR 点刷新)
    private static string Today
    {
        // Shifting back by UPDATE_HOUR makes the day change at that hour: if it were 5, 03:00
        // would still count as the previous date.
        get { return TimerTicker.instance.Now.AddHours(-TimerTicker.UPDATE_HOUR).ToString("yyyy-MM-dd"); }
    }

    public bool GetBoolValue(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public void SetBoolValue(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public bool GetBoolValue(DataType type)
    {
        return GetBoolValue(type.ToString());
    }

    public void SetBoolValue(DataType type, bool value)
    {
        SetBoolValue(type.ToString(), value);
    }

    public string GetStringValue(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public void SetStringValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// 当天的标记: 记下设置的日期, 换了一天即失效
    /// </summary>
    public void SetDailyValue(string key, bool value)
    {
        SetStringValue(key, value ? Today : string.Empty);
    }

    public bool GetDaylyValue(string key)
    {
        // Unset keys read as empty, never match a date, and so count as false.
        return GetStringValue(key) == Today;
    }
}
