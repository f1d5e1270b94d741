using System;
using System.Collections.Generic;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The shop, backpack and rank panels as the GameUI scene builds them (host Scenes), the player signed in.
    public class ShopBagRankTests : IDisposable
    {
        readonly List<Msg> sent = new List<Msg>();
        readonly GameObject ui;

        public ShopBagRankTests()
        {
            Engine.Reset();
            Dialog.ClearAllWindow();
            ConfigManager.instance.OnInit();
            PlayerData.instance.playerId = 7;
            PlayerData.instance.playerInfo = new PlayerInfo { playerid = 7, name = "tester", level = 3, score = 120, goldnum = 30 };
            Connector.OnDebugMsg = (msg, send) => { if (send) sent.Add(msg); };
            ui = Host.Scenes.UIRoot();
        }

        public void Dispose()
        {
            Connector.OnDebugMsg = null;
            Engine.Reset();
            PlayerData.instance.playerInfo = null;
            PlayerData.instance.playerBagInfo = null;
        }

        static void Run(float seconds)
        {
            for (float t = 0f; t < seconds; t += 0.05f)
            {
                Engine.Step(0.05f);
            }
        }

        static string Text(GameObject root, string path)
        {
            return root.transform.Find(path).GetComponent<UILabel>().text;
        }

        static MessageWindow Message()
        {
            return UnityEngine.Object.FindObjectOfType<MessageWindow>();
        }

        [Fact]
        public void CoinTabListsTheStoreTableAndAnExchangeSendsMsgExchangeCoin()
        {
            GameObject shop = Host.Scenes.ShopBorder(ui);
            PlayerData.instance.playerInfo.goldnum = 100;
            shop.GetComponent<ShopBorderLogicControl>().Visiable();
            Run(0.3f);

            Assert.Equal("x1000", Text(shop, "Offset/CoinItems[0]/ReNum"));
            Assert.False(shop.transform.Find("Offset/CoinItems[0]/Extra").gameObject.activeSelf);
            Assert.Equal("x5000", Text(shop, "Offset/CoinItems[1]/ReNum"));
            Assert.Equal("50", Text(shop, "Offset/CoinItems[1]/Cost"));
            Assert.Equal(StringUtil.SHOP_EXTRA_INFO + "5%", Text(shop, "Offset/CoinItems[1]/Rate"));
            Assert.True(shop.transform.Find("Offset/CoinItems[1]/Extra").gameObject.activeSelf);

            UICamera.Click(shop.transform.Find("Offset/CoinItems[2]/RewardButton").gameObject);
            Run(0.3f);
            Assert.Equal(string.Format(StringUtil.SHOP_BUY_TIP, "100", StringUtil.SHOP_GOLD, "10000", StringUtil.SHOP_COIN), Text(Message().gameObject, "mContent"));
            UICamera.Click(Message().transform.Find("mButtonOk").gameObject);
            Run(0.3f);

            MsgExchangeCoin exchange = Assert.Single(sent.FindAll(m => m is MsgExchangeCoin)) as MsgExchangeCoin;
            Assert.Equal(3, exchange.type);
            Assert.NotNull(Dialog.Waiting);
        }

        [Fact]
        public void AnExchangeTheGoldCannotCoverShowsTheShortfallAndSendsNothing()
        {
            GameObject shop = Host.Scenes.ShopBorder(ui);
            shop.GetComponent<ShopBorderLogicControl>().Visiable();
            Run(0.3f);

            UICamera.Click(shop.transform.Find("Offset/CoinItems[1]/RewardButton").gameObject);
            Run(0.3f);
            Assert.Equal(string.Format(StringUtil.SHOP_NOT_ENOUGH, StringUtil.SHOP_GOLD), Text(Message().gameObject, "mContent"));
            UICamera.Click(Message().transform.Find("mButtonOk").gameObject);
            Run(0.3f);

            Assert.DoesNotContain(sent, m => m is MsgExchangeCoin);
            Assert.Null(Message());
        }

        static GameObject OpenBag(GameObject ui, int items)
        {
            PlayerData.instance.playerBagInfo = new List<BagData>();
            for (int i = 0; i < items; i++)
            {
                PlayerData.instance.playerBagInfo.Add(new BagData { itemid = i % 2 == 0 ? 1 : 102, num = i + 1 });
            }
            GameObject bag = Host.Scenes.BagpackBorder(ui);
            bag.GetComponent<BagpackBorderLogicControl>().Visiable();
            Run(0.3f);
            return bag;
        }

        [Fact]
        public void EmptyBackpackShowsTwentyBlankSlotsAndAPressShowsNoTooltip()
        {
            GameObject bag = OpenBag(ui, 0);
            BagItemLogic[] slots = bag.GetComponentsInChildren<BagItemLogic>();

            Assert.Equal(20, slots.Length);
            foreach (BagItemLogic slot in slots)
            {
                Assert.False(slot.transform.Find("ItemIcon").gameObject.activeSelf);
                Assert.Equal(string.Empty, Text(slot.gameObject, "ItemNum"));
            }
            UICamera.Press(slots[0].transform.Find("Border").gameObject, true);
            Assert.Null(UnityEngine.Object.FindObjectOfType<BagpackTooltip>());
        }

        [Fact]
        public void BackpackWithMoreItemsThanSlotsShowsTheFirstTwentyWithTheirTooltip()
        {
            GameObject bag = OpenBag(ui, 25);
            BagItemLogic[] slots = bag.GetComponentsInChildren<BagItemLogic>();

            Assert.Equal(20, slots.Length);
            Assert.Equal("20", Text(slots[19].gameObject, "ItemNum"));
            Assert.Equal("Icon/Part1", slots[19].transform.Find("ItemIcon").GetComponent<UISprite>().spriteName);

            UICamera.Press(slots[1].transform.Find("Border").gameObject, true);
            Run(0.3f);
            BagpackTooltip tip = UnityEngine.Object.FindObjectOfType<BagpackTooltip>();
            Assert.Equal("Barrel part Mk2", Text(tip.gameObject, "Name"));
            Assert.Equal(StringUtil.COMSUNM_DES, Text(tip.gameObject, "Description1"));
            UICamera.Press(slots[1].transform.Find("Border").gameObject, false);
            Run(0.3f);
            Assert.True(tip == null);
        }

        [Fact]
        public void PlayerRankListMarksTheTopThreeAndMyRowShowsMyRank()
        {
            GameObject rank = Host.Scenes.RankBorder(ui);
            rank.GetComponent<RankLogicController>().ShowPlayerRank();
            Run(0.1f);
            Assert.Contains(sent, m => m is MsgRequestRank);
            Assert.Contains(sent, m => m is MsgRequestTopList);

            MsgResponseTopList top = new MsgResponseTopList();
            top.list.Add(new TopListData { playerid = 9, name = "ace", score = 900, rank = 1, level = 5, guild_name = "Steel" });
            top.list.Add(new TopListData { playerid = 7, name = "tester", score = 120, rank = 4, level = 3 });
            OzTcpClient.instance.FireMsg(top);
            OzTcpClient.instance.FireMsg(new MsgResponseRank { rank = 4, rank_str = "4" });
            Run(0.1f);

            PlayerRankItem[] rows = rank.transform.Find("Offset/PlayerRank/mGrid").GetComponentsInChildren<PlayerRankItem>();
            Assert.Equal(2, rows.Length);
            Assert.Equal("Rank/Rank1", rows[0].transform.Find("rankSprite").GetComponent<UISprite>().spriteName);
            Assert.Equal("4", Text(rows[1].gameObject, "rankText"));
            Assert.False(rows[1].transform.Find("rankSprite").gameObject.activeSelf);
            Assert.Equal(StringUtil.LEGION_EMPTY, Text(rows[1].gameObject, "guildNameText"));
            Assert.Equal("4", Text(rank, "Offset/PlayerRank/myItem/rankLabel"));
            Assert.Equal("tester", Text(rank, "Offset/PlayerRank/myItem/playerName"));
        }

        [Fact]
        public void LegionRankShowsJoinWithoutALegionAndMyLegionsRankWithOne()
        {
            GameObject rank = Host.Scenes.RankBorder(ui);
            rank.GetComponent<RankLogicController>().ShowGuildRank();
            Run(0.1f);
            GameObject mine = rank.transform.Find("Offset/GuildRank/mMyGuid").gameObject;

            OzTcpClient.instance.FireMsg(new MsgResponseGuildRank { name = "" });
            Assert.True(mine.transform.Find("JoinGuildObj").gameObject.activeSelf);
            Assert.False(mine.transform.Find("GuildInfoObj").gameObject.activeSelf);

            OzTcpClient.instance.FireMsg(new MsgResponseGuildRank { name = "Steel", rank = 5 });
            Assert.False(mine.transform.Find("JoinGuildObj").gameObject.activeSelf);
            Assert.Equal("Steel", Text(mine, "GuildInfoObj/guildNameText"));
            Assert.Equal("5", Text(mine, "GuildInfoObj/rankText"));
        }
    }
}
