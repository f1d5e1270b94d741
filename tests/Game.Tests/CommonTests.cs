/*
 * Checks that a daily flag set through LocalData stays set until the ticking server time crosses
 * the next daily update. The test moves TimerTicker by setting its time directly and then stepping
 * the engine, so that Update advances it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CommonTests
    {
        public CommonTests()
        {
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-common-prefs.json"));
            Engine.Reset();
            PlayerPrefs.DeleteAll();
        }

        [Fact]
        public void DailyFlagLastsUntilTheNextDailyUpdateOfTheTickingServerTime()
        {
            TimerTicker ticker = TimerTicker.instance;
            ticker.time = Seconds(new DateTime(2015, 1, 3, 10, 0, 0));
            LocalData.instance.SetDailyValue("Tank_3D_Dayly_Sign", true);
            ticker.time = Seconds(new DateTime(2015, 1, 4, 4, 59, 58));
            Assert.True(LocalData.instance.GetDaylyValue("Tank_3D_Dayly_Sign"));

            // Five steps of 0.5 s give 2.5 s, which carries the ticker from 04:59:58 past
            // 05:00:00; the test expects Now to read exactly 05:00:00 and the flag to be cleared.
            for (int i = 0; i < 5; i++)
            {
                Engine.Step(0.5f);
                ticker.Update();
            }

            Assert.Equal(new DateTime(2015, 1, 4, 5, 0, 0), ticker.Now);
            Assert.False(LocalData.instance.GetDaylyValue("Tank_3D_Dayly_Sign"));
        }

        /// <summary>
        /// Turns a local wall-clock time into Unix seconds using the machine's offset, which is the
        /// unit the ticker's time field is set in.
        /// </summary>
        static uint Seconds(DateTime local)
        {
            return (uint)new DateTimeOffset(local).ToUnixTimeSeconds();
        }
    }
}
