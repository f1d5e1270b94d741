/*
 * Loads every config table through ConfigManager.OnInit and checks that each one holds rows,
 * finding the tables by reflection over BaseConfig's direct subclasses. It then reads known
 * records by id.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ConfigTests
    {
        public ConfigTests()
        {
            Engine.Reset();
            ConfigManager.instance.OnInit();
        }

        [Fact]
        public void EveryTableLoadsFromItsDataFileAndFindsItsRecords()
        {
            foreach (Type t in typeof(BaseConfig).Assembly.GetTypes())
            {
                // Only direct subclasses are checked, and each must expose a static Size property,
                // which is read with a null target.
                if (t.BaseType == typeof(BaseConfig))
                {
                    Assert.True((int)t.GetProperty("Size").GetValue(null) > 0, t.Name + " is empty");
                }
            }
            TankBaseInfo m1a1 = TankBaseInfo.ReadConfigItem(2);
            Assert.Equal("M1A1", m1a1.Name);
            Assert.Equal(1.1f, m1a1.MoneyIncRate);
            Assert.Equal("0,-100", NewPlayerGuideInfo.ReadConfigItem(1).Position);
        }

        [Fact]
        public void UpgradeRowsAreKeyedByTankTypeAndLevelAndAnAbsentKeyGivesNull()
        {
            // Upgrade keys are tank type times 100 plus level: 2*100+8 = 208 is type 2 at level 8,
            // and 209 is expected to give null.
            UpDamageConfig top = UpDamageConfig.ReadConfigItem(2 * 100 + 8);
            Assert.NotNull(ConsumeItemConfig.ReadConfigItem(top.RequireItem));
            Assert.Null(UpDamageConfig.ReadConfigItem(2 * 100 + 9));
        }
    }
}
