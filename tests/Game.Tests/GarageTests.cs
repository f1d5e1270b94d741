/*
 * Drives the arsenal of the hub from the main screen's garage button. Tests click UI paths, feed
 * server messages through Reply and read what the client sent through Sent. OpenGarage brings the
 * garage up with a blueprint progress and a tank list holding one owned T-34, and OpenBarrel goes
 * on from there to the barrel's strengthening view. The tests cover the list and its locks,
 * unlocking and buying tanks, strengthening a part, and equipping the tank and its coats, each
 * time checking the request sent and the labels after the reply.
 */
using System.Collections.Generic;
using game_common.net_msg;
using ProtoBuf.Net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The arsenal of the GameUI scene as the host builds it (garage view CommonUI/ArsenalGarage), over the tank
    // model, the player signed in and the client connected to a server stand-in; the replies are fed as it sends them.
    public class GarageTests : HubScene
    {
        /// <summary>
        /// Path of the garage view under the hub; Items is the prefix of the list rows, and each
        /// row name ends in a two-digit suffix such as 01 or 13.
        /// </summary>
        const string G = Hub + "ArsenalBorder/Offset/RootPanel/ArsenalGarage(Clone)/";
        const string Items = G + "ScrollView/TankItemCtr/Grid/TankItem";

        /// <summary>
        /// Passing null keeps the default PlayerPrefs file. The player starts with 300 gold, 15000
        /// coin and 120 score, and tank 1 is current; the costs checked below are measured against
        /// these amounts.
        /// </summary>
        public GarageTests()
            : base(null, new PlayerInfo { playerid = 7, name = "tester", level = 3, goldnum = 300, coinnum = 15000, energy = 20, score = 120, curtanktype = 1 })
        {
        }

        /// <summary>
        /// Sets guide step 0 and puts five of item 101 in the bag, which is the material the barrel
        /// strengthening consumes.
        /// </summary>
        protected override void Prepare()
        {
            GuideCommon.iCurrentStep = 0;
            PlayerData.instance.playerBagInfo = new List<BagData> { new BagData { itemid = 101, num = 5 } };
        }

        /// <summary>
        /// Drops the bag set in Prepare so it does not carry into the next test's player data.
        /// </summary>
        protected override void CleanUp()
        {
            PlayerData.instance.playerBagInfo = null;
        }

        /// <summary>
        /// Returns the newest sent message of type T, or null when none of that type has gone out
        /// since setup or the last sent.Clear.
        /// </summary>
        T Sent<T>() where T : Msg
        {
            return Last<T>();
        }

        // T-34 (type 1) owned and fighting; coat 7 (its special coat) bought at the given server time.
        static TankData T34(uint coatBought)
        {
            // Coat 2 is recorded as owned with the same time as coat 7, which is why equipping row
            // 03 later sends coat 2 without a purchase.
            TankData tank = new TankData { type = 1, maxhp = 2250, damage = 450, speed_move = 4150, reload_cd = 2380, quality = 1, realfighting_value = 900 };
            tank.time_coats.Add(new TimeData { type = 7, time = coatBought });
            tank.time_coats.Add(new TimeData { type = 2, time = coatBought });
            return tank;
        }

        // The main screen's garage button, then the progress (M1A1 condition met, Tiger not) and the tank list.
        void OpenGarage(params int[] unlocked)
        {
            Click(Hub + "MainBorder/Offset/ButtonTanKeKu");
            MsgBlueprintProgress progress = new MsgBlueprintProgress();
            // The progress values 5, 10 and 3 feed the lock views; the Tiger row later reads 3/15,
            // taking the third value against its condition target.
            progress.progress_data.AddRange(new[] { 5, 10, 3 });
            progress.unlock_tank.AddRange(unlocked);
            Reply(progress);
            MsgUpdateTankInfo tanks = new MsgUpdateTankInfo { type = -1, curtanktype = 1 };
            // Dating the coats 100 s before the ticker's current time keeps them inside their time
            // for the whole test.
            tanks.tankdata.Add(T34(TimerTicker.instance.time - 100));
            Reply(tanks);
        }

        [Fact]
        public void GarageListsTheTanksWithTheirLocksAndShowsTheOwnedTanksStats()
        {
            // Only tank 1 is unlocked, so its row has no Modal while the KV-1 row 13 shows
            // ModalLock.
            OpenGarage(1);

            Assert.Contains(sent, m => m is MsgBlueprintProgress);
            Assert.Equal(ViewManager.SHOP_VIEW, ViewManager.instance.ViewState);
            Assert.Equal("T-34", Text(Items + "01/Name"));
            Assert.Null(GameObject.Find(Items + "01/Modal"));
            Assert.Equal("KV-1", Text(Items + "13/Name"));
            Assert.NotNull(GameObject.Find(Items + "13/Modal/ModalLock"));
            Assert.Equal("T-34", Text(G + "mGarageview/Offset/TankProperty/Name"));
            // The combat label shows realfighting_value (900) and the first property row shows
            // maxhp (2250).
            Assert.Equal("900", Text(G + "mGarageview/Offset/TankProperty/Combat"));
            Assert.Equal("2250", Text(G + "mGarageview/Offset/TankProperty/Propertys[1]/Value"));
            Assert.True(GameObject.Find(G + "mGarageview/Offset/ToggleFight").GetComponent<UIToggle>().value);

            Click(Items + "03");
            Assert.Equal("Tiger", Text(G + "mLockview/Offset/TankProperty/Name"));
            Assert.Equal("3/15", Text(G + "mLockview/Offset/LockProgressValue"));
            Assert.Equal("Win 15 battles" + StringUtil.UNMEET_CONDITION, Text(G + "mLockview/Offset/LockCondition"));
        }

        [Fact]
        public void UnlockThenBuyATankSendsTheirRequestsAndTheRepliesShowTheTankAndItsAward()
        {
            OpenGarage(1);
            Click(Items + "02");
            // Row 02 (M1A1) is still locked, so the button reads GARAGE_LOCK, and its direct
            // unlock asks for 100 gold.
            Assert.Equal(StringUtil.GARAGE_LOCK, Text(G + "mLockview/Offset/LockAndBuy"));

            Click(G + "mLockview/Offset/UnLockIndeDirect");
            Assert.Equal("100", Text("DialogComfirm(Clone)/Cost/Label"));
            Click("DialogComfirm(Clone)/ButtonOK");
            Run(0.6f);
            // After the confirmation's 0.6 s close, the direct unlock is expected to have sent
            // type 2 with action 1.
            MsgUnlockBlueprint unlock = Sent<MsgUnlockBlueprint>();
            Assert.Equal(2, unlock.type);
            Assert.Equal(1, unlock.action);

            MsgBlueprintProgress progress = new MsgBlueprintProgress();
            progress.progress_data.AddRange(new[] { 5, 10, 3 });
            // Once the reply lists type 2 as unlocked, the same view switches to GARAGE_BUY with a
            // cost of 5000.
            progress.unlock_tank.AddRange(new[] { 1, 2, 4 });
            Reply(progress);
            Assert.Equal(StringUtil.GARAGE_BUY, Text(G + "mLockview/Offset/LockAndBuy"));
            Assert.Equal("5000", Text(G + "mLockview/Offset/UnlockCost/Label"));

            // Tank 4 is already in unlock_tank, so confirming row 04 sends a buy for type 4 with
            // costtype 1.
            Click(Items + "04");
            Click(G + "mLockview/Offset/UnLockIndeDirect");
            Click("DialogComfirm(Clone)/ButtonOK");
            MsgBuyTank buy = Sent<MsgBuyTank>();
            Assert.Equal(4, buy.type);
            Assert.Equal(1, buy.costtype);

            // The tank data for type 4 is fed first and the buy reply second; after both, the
            // award dialog names Sherman, the stats show its 3000 maxhp and row 04 loses its
            // Modal.
            MsgUpdateTankInfo tanks = new MsgUpdateTankInfo { type = 4, curtanktype = 1 };
            tanks.tankdata.Add(new TankData { type = 4, maxhp = 3000, damage = 600, speed_move = 4600, reload_cd = 2170, quality = 1 });
            Reply(tanks);
            Reply(new MsgBuyTank { type = 4, costtype = 1 });
            Assert.Equal("Sherman", Text("DialogAwardTank(Clone)/Name"));
            Assert.Equal("3000", Text(G + "mGarageview/Offset/TankProperty/Propertys[1]/Value"));
            Assert.Null(GameObject.Find(Items + "04/Modal"));
        }

        [Fact]
        public void UnlockingNeedsTheConditionMetOrTheGold()
        {
            OpenGarage(1);
            Click(Items + "03");
            // The Tiger's condition is not met, so the condition unlock sends nothing.
            Click(G + "mLockview/Offset/UnLockCondition");
            Assert.Null(Sent<MsgUnlockBlueprint>());

            // With gold cut to 100, the Tiger's direct unlock sends nothing and raises the
            // SHOP_NOT_ENOUGH alert for gold.
            PlayerData.instance.playerInfo.goldnum = 100;
            Click(G + "mLockview/Offset/UnLockIndeDirect");
            Click("DialogComfirm(Clone)/ButtonOK");
            Assert.Null(Sent<MsgUnlockBlueprint>());
            Assert.Contains(string.Format(StringUtil.SHOP_NOT_ENOUGH, StringUtil.SHOP_GOLD), AlertTexts());

            Click(Items + "02");
            // M1A1's condition is met, so its condition unlock goes out with action 2.
            Click(G + "mLockview/Offset/UnLockCondition");
            Assert.Equal(2, Sent<MsgUnlockBlueprint>().action);
        }

        /// <summary>
        /// Collects the text of every UILabel in the scene, alerts included, so tests can check
        /// that a message appeared anywhere.
        /// </summary>
        static List<string> AlertTexts()
        {
            List<string> texts = new List<string>();
            foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
            {
                texts.Add(label.text);
            }
            return texts;
        }

        // From the owned tank's garage view to the armory: its parts, then the barrel's strengthening view.
        void OpenBarrel()
        {
            OpenGarage(1);
            Click(G + "mGarageview/Offset/ButtonToPart");
            MsgUpdateBlueprintInfo blueprints = new MsgUpdateBlueprintInfo { type = -1 };
            // All four part levels start at 1, and PartItems[0] opens the barrel.
            blueprints.blueprintdata.Add(new TankBlueprintData { type = 1, level_damage = 1, level_maxhp = 1, level_speed_move = 1, level_reload_cd = 1 });
            Reply(blueprints);
            Click(G + "mUnlockview/Offset/PartItems[0]");
        }

        [Fact]
        public void StrengtheningABarrelSendsTheUpgradeAndTheReplyShowsTheNextLevel()
        {
            OpenBarrel();
            Assert.Equal(ViewManager.MAKE_VIEW, ViewManager.instance.ViewState);
            Assert.Equal("T-34", Text(G + "mMakeview/Offset/TankName"));
            // 5/3 is the five of item 101 in the bag against the three needed; the step also costs
            // 1000 coin.
            Assert.Equal("5/3", Text(G + "mMakeview/Offset/MaterialNum"));
            Assert.Equal("1000", Text(G + "mMakeview/Offset/UnlockCost/Label"));

            Click(G + "mMakeview/Offset/ButtonMakeTank");
            MsgUpBlueprintQuality up = Sent<MsgUpBlueprintQuality>();
            Assert.Equal(1, up.type);
            // The upgrade request names tank 1, the barrel position and item 101 from the bag.
            Assert.Equal((int)TankPartType.PaoGuan, up.pos);
            Assert.Equal(101, up.itemid);

            MsgUpdateBlueprintInfo reply = new MsgUpdateBlueprintInfo { type = 1 };
            reply.blueprintdata.Add(new TankBlueprintData { type = 1, level_damage = 2, level_maxhp = 1, level_speed_move = 1, level_reload_cd = 1 });
            Reply(reply);
            // The reply raises level_damage to 2; the part then shows grade C, needs four of the
            // material, and a text effect shows 10.
            Assert.Equal("C", Text(G + "mMakeview/Offset/PartItem/Level"));
            Assert.Equal("5/4", Text(G + "mMakeview/Offset/MaterialNum"));
            TextEffectLogic effect = UnityEngine.Object.FindObjectOfType<TextEffectLogic>();
            Assert.Equal("10", effect.transform.Find("AnimatorObjec/ItemText").GetComponent<UILabel>().text);

            Click(G + "mMakeview/Offset/TankProperty/Name2");
            // Clicking Name2 switches the strengthening view to the armour part.
            Assert.Equal(Part.PART_NAME[(int)TankPartType.ZhuangJia], Text(G + "mMakeview/Offset/PartItem/PartName"));
        }

        [Fact]
        public void StrengtheningNeedsTheMaterialAndTheCoin()
        {
            OpenBarrel();
            // With 500 coin, below the 1000 cost, the click sends nothing and opens the gold
            // notice.
            PlayerData.instance.playerInfo.coinnum = 500;
            Click(G + "mMakeview/Offset/ButtonMakeTank");
            Assert.Null(Sent<MsgUpBlueprintQuality>());
            Assert.NotNull(GameObject.Find("ShopGoldNotice(Clone)"));

            // With only two of the material against the three needed, the click still sends
            // nothing and the alerts include TANK_STRE_MAT naming Barrel part Mk1.
            PlayerData.instance.playerBagInfo[0].num = 2;
            Click(G + "mMakeview/Offset/ButtonMakeTank");
            Assert.Null(Sent<MsgUpBlueprintQuality>());
            Assert.Contains(AlertTexts(), t => t.Contains(string.Format(StringUtil.TANK_STRE_MAT, "Barrel part Mk1")));
        }

        [Fact]
        public void EquipTheTankAndBuyOrEquipItsCoats()
        {
            OpenGarage(1);
            Click(G + "mGarageview/Offset/ButtonFightTank");
            Assert.Equal(1, Sent<MsgEquipTank>().type);

            // Equipping the decorative coat sends coat 7 and also requests tank 1's info; the
            // reply brings INFO_VIEW, where row 07 shows the Coat_6 icon.
            Click(G + "mGarageview/Offset/Decorative/ButtonEquip");
            Assert.Equal(7, Sent<MsgEquipCoating>().type);
            Assert.Equal(1, Sent<MsgUpdateTankInfo>().type);
            MsgUpdateTankInfo tank = new MsgUpdateTankInfo { type = 1, curtanktype = 1 };
            tank.tankdata.Add(T34(TimerTicker.instance.time - 100));
            Reply(tank);
            Assert.Equal(ViewManager.INFO_VIEW, ViewManager.instance.ViewState);
            Assert.Equal("Icon/Coat_6", GameObject.Find(Items + "07/Icon").GetComponent<UISprite>().spriteName);

            Click(Items + "04");
            // Row 04's coat isn't owned, so EquipBuy is on with a price of 150, and buying it
            // sends coat 3.
            Assert.True(GameObject.Find(G + "mGarageview/Offset/TimeBuyer/EquipBuy").GetComponent<UIToggle>().value);
            Assert.Equal("150", Text(G + "mGarageview/Offset/TimeBuyer/BuyCost/Label"));
            Click(G + "mGarageview/Offset/TimeBuyer/ButtonBuy");
            Assert.Equal(3, Sent<MsgBuyCoating>().type);

            Click(Items + "03");
            Assert.Equal(StringUtil.TANK_BUY_STATE1, Text(G + "mGarageview/Offset/TimeBuyer/EquipState"));
            Click(G + "mGarageview/Offset/TimeBuyer/ButtonEquip");
            Assert.Equal(2, Sent<MsgEquipCoating>().type);
        }

        [Fact]
        public void ACoatWhoseTimeRanOutAsksForTheTankAgainAndIsThenForSale()
        {
            OpenGarage(1);
            Click(G + "mGarageview/Offset/Decorative/ButtonEquip");
            MsgUpdateTankInfo tank = new MsgUpdateTankInfo { type = 1, curtanktype = 1 };
            // The coats are dated 172800 − 2 s before now; the test expects the client to ask for
            // tank 1 again only once Run(3f) has passed.
            tank.tankdata.Add(T34(TimerTicker.instance.time - 172800 + 2));
            Reply(tank);
            // Clearing sent makes Sent return null until a new update request goes out.
            sent.Clear();
            Click(Items + "03");
            Assert.False(GameObject.Find(G + "mGarageview/Offset/TimeBuyer/EquipBuy").GetComponent<UIToggle>().value);
            Assert.Null(Sent<MsgUpdateTankInfo>());

            Run(3f);
            Assert.Equal(1, Sent<MsgUpdateTankInfo>().type);
            tank = new MsgUpdateTankInfo { type = 1, curtanktype = 1 };
            tank.tankdata.Add(new TankData { type = 1, maxhp = 2250, damage = 450, speed_move = 4150, reload_cd = 2380, quality = 1 });
            // The reply has no time_coats, so row 03's coat shows for sale and buying it sends
            // coat 2.
            Reply(tank);
            Assert.True(GameObject.Find(G + "mGarageview/Offset/TimeBuyer/EquipBuy").GetComponent<UIToggle>().value);
            Click(G + "mGarageview/Offset/TimeBuyer/ButtonBuy");
            Assert.Equal(2, Sent<MsgBuyCoating>().type);
        }

        [Fact]
        public void BuyingATankWithScoreNeedsTheScoreAndWithGoldSendsTheGoldCost()
        {
            // Builds a bare BuyTankControl outside the hub: the object stays inactive while the
            // components are added and wired, and is activated afterwards.
            GameObject panel = new GameObject("BuyTank");
            panel.SetActive(false);
            panel.AddComponent<UIToggle>();
            BuyTankControl buy = panel.AddComponent<BuyTankControl>();
            Engine.Wire(panel);
            panel.SetActive(true);
            // Tank 3 shows a score cost of 1000, and with the player's 120 score the score button
            // is disabled.
            buy.Set(new Tank(null, 3), 0);
            Run(0.1f);
            Assert.Equal("1000", panel.transform.Find("TankBuyer/BuyScoreCost").GetComponent<UILabel>().text);
            Assert.False(panel.transform.Find("TankBuyer/ButtonScore").GetComponent<UIButton>().isEnabled);

            // Calling the handler directly gets past the disabled button; it still sends nothing
            // and raises an alert.
            buy.OnCkickButtonBuyScoreAction();
            Run(0.3f);
            Assert.Null(Sent<MsgBuyTank>());
            Assert.Contains("功绩不足", AlertTexts());

            // The gold handler sends type 3 with costtype 2 and no score check in the way.
            buy.OnCkickButtonBuyGoldAction();
            Assert.Equal(3, Sent<MsgBuyTank>().type);
            Assert.Equal(2, Sent<MsgBuyTank>().costtype);
        }
    }
}
