/*
 * Keeps a server clock in Unix seconds. The time setter takes a calibrated value and drops any
 * fractional carry. Update then adds whole seconds from the accumulated frame deltas, so it must
 * run once per frame to keep pace. Static helpers split second counts or spans into day, hour,
 * minute and second parts, and find the next daily refresh at UPDATE_HOUR local time.
 */
using System;
using UnityEngine;

/// <summary>
/// 服务器时间 (1970年起的秒数): 由服务器消息校准, 之后随帧推进
/// </summary>
public class TimerTicker
{
    public const int UPDATE_HOUR = 5;   //每日刷新的时间 (点)

    /// <summary>
    /// Until a server value is assigned, the clock starts from the device's UTC seconds.
    /// </summary>
    private uint mTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    private float mPassed;

    public static TimerTicker instance
    {
        get { return NSingleton.GetScriptSingleton<TimerTicker>(); }
    }

    public uint time
    {
        get { return mTime; }
        set
        {
            mTime = value;
            mPassed = 0;
        }
    }

    public DateTime Now
    {
        get { return ToLocalTime(mTime); }
    }

    public void Update()
    {
        mPassed += Time.deltaTime;
        // The uint cast truncates: mPassed 1.7 adds 1 second and carries 0.7 to later frames.
        uint seconds = (uint)mPassed;
        mTime += seconds;
        mPassed -= seconds;
    }

    /// <summary>
    /// 秒数 -> {天, 时, 分, 秒}
    /// </summary>
    public static uint[] ConverTimeString(uint seconds)
    {
        // 90061 seconds gives {1, 1, 1, 1}, since 86400 + 3600 + 60 + 1 = 90061.
        return new uint[] { seconds / 86400, seconds % 86400 / 3600, seconds % 3600 / 60, seconds % 60 };
    }

    /// <summary>
    /// to - from -> {天, 时, 分, 秒}
    /// </summary>
    public static int[] DateTimeDiff(DateTime from, DateTime to)
    {
        TimeSpan span = to - from;
        return new int[] { span.Days, span.Hours, span.Minutes, span.Seconds };
    }

    /// <summary>
    /// time 之后的下一次每日刷新时间
    /// </summary>
    public static DateTime TomorrowUpdatedTime(uint time)
    {
        DateTime now = ToLocalTime(time);
        DateTime next = now.Date.AddHours(UPDATE_HOUR);
        // At 03:00 this gives 05:00 the same day; at 05:00 or 06:00 it gives 05:00 the next day.
        return next > now ? next : next.AddDays(1);
    }

    private static DateTime ToLocalTime(uint time)
    {
        return DateTimeOffset.FromUnixTimeSeconds(time).LocalDateTime;
    }
}
