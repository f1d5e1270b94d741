/*
 * Tests for the shop coin exchange, the backpack slots and tooltip, and the player and legion rank
 * views, each driven through UI paths under Hub. Every test starts from a HubScene built with
 * player 7 ("tester", level 3, 30 gold, 120 score). The tests press buttons with Click or
 * UICamera, feed server messages in with Reply, and advance time with Run so windows can open or
 * close. They then check label texts, view states and the `sent` list of outgoing messages.
 * CleanUp runs between tests and clears the bag data left on the shared PlayerData singleton.
 */
using game_common.net_msg;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The shop, backpack and ranks in the GameUI scene as the host builds it, the player signed in and connected.
    public class ShopBagRankTests : HubScene
    {
        const string Shop = Hub + "ShopBorder/Offset/";
        const string Rank = Hub + "RankBorder/Offset/";

        /// <summary>
        /// The 30 gold set here decides two cases: item 1 costs 50, so it can't be bought, and the
        /// exchange test raises gold to 100 before buying item 2.
        /// </summary>
        public ShopBagRankTests()
            : base(null, new PlayerInfo { playerid = 7, name = "tester", level = 3, goldnum = 30, score = 120 }, 0.3f)
        {
        }

        /// <summary>
        /// Clears the bag info on the PlayerData singleton, which outlives each test instance, so
        /// bag contents from one test don't show up in the next.
        /// </summary>
        protected override void CleanUp()
        {
            PlayerData.instance.playerBagInfo = null;
        }

        /// <summary>
        /// Transform.Find returns null for a wrong path, so a mistyped path ends the test with a
        /// NullReferenceException here, not with an assert message.
        /// </summary>
        static string Text(Component root, string path)
        {
            return root.transform.Find(path).GetComponent<UILabel>().text;
        }

        /// <summary>
        /// Returns null when no MessageWindow exists; the shortfall test relies on this to check
        /// that OK closed the window.
        /// </summary>
        static MessageWindow Message()
        {
            return UnityEngine.Object.FindObjectOfType<MessageWindow>();
        }

        [Fact]
        public void ShopButtonListsTheCoinStoreAndAConfirmedExchangeSendsMsgExchangeCoinAndShowsTheAward()
        {
            // 100 gold is exactly what item 2 costs, as the tip at the confirmation step shows:
            // 100 gold for 10000 coin.
            PlayerData.instance.playerInfo.goldnum = 100;
            Click(Hub + "InfoBorder/Offset/InfoDynamic(Clone)/ButtonShop");

            // Item 0 gives 1000 coin and has no Extra marker. Item 1 costs 50, has a 5% bonus line
            // and does show the marker.
            Assert.Equal("x1000", Text(Shop + "CoinItems[0]/ReNum"));
            Assert.Null(GameObject.Find(Shop + "CoinItems[0]/Extra"));
            Assert.Equal("50", Text(Shop + "CoinItems[1]/Cost"));
            Assert.Equal(StringUtil.SHOP_EXTRA_INFO + "5%", Text(Shop + "CoinItems[1]/Rate"));
            Assert.NotNull(GameObject.Find(Shop + "CoinItems[1]/Extra"));

            Click(Shop + "CoinItems[2]/RewardButton");
            Assert.Equal(string.Format(StringUtil.SHOP_BUY_TIP, "100", StringUtil.SHOP_GOLD, "10000", StringUtil.SHOP_COIN), Text(Message(), "mContent"));
            UICamera.Click(Message().transform.Find("mButtonOk").gameObject);
            // The OK click only sends the exchange after this time step, which is why `sent` is
            // checked afterwards.
            Run(0.3f);
            // Assert.Single also fails on a duplicate exchange message. The third item, index 2,
            // goes out as type 3.
            MsgExchangeCoin exchange = (MsgExchangeCoin)Assert.Single(sent, m => m is MsgExchangeCoin);
            Assert.Equal(3, exchange.type);
            // The waiting dialog opens when the request is sent and stays open until the reply
            // arrives.
            Assert.NotNull(Dialog.Waiting);

            Reply(new MsgExchangeCoin { type = 3 });
            // The award window is looked up right after the reply, before Run. Its amount label is
            // read after the step.
            CommonAward award = UnityEngine.Object.FindObjectOfType<CommonAward>();
            Run(0.3f);
            Assert.Null(Dialog.Waiting);
            Assert.Equal("+10000", Text(award, "PlayAnimation/AnimatorObjec/ItemNum"));
        }

        [Fact]
        public void AnExchangeTheGoldCannotCoverShowsTheShortfallAndSendsNothing()
        {
            Click(Hub + "InfoBorder/Offset/InfoDynamic(Clone)/ButtonShop");
            Click(Shop + "CoinItems[1]/RewardButton");
            // With the constructor's 30 gold and item 1's cost of 50, the window reports a gold
            // shortfall instead of asking for confirmation.
            Assert.Equal(string.Format(StringUtil.SHOP_NOT_ENOUGH, StringUtil.SHOP_GOLD), Text(Message(), "mContent"));
            UICamera.Click(Message().transform.Find("mButtonOk").gameObject);
            Run(0.3f);

            // Both checks are needed: nothing is sent, and OK just closes the window.
            Assert.DoesNotContain(sent, m => m is MsgExchangeCoin);
            Assert.Null(Message());
        }

        [Fact]
        public void ACoinShortfallOffersTheShopWhichOpensOnOk()
        {
            // The coin check itself returns false at once. The notice showing the 5000 needed only
            // appears after the following Run.
            Assert.False(PlayerData.instance.IsEnoughCoin(5000));
            Run(0.3f);
            ShopGoldNotice notice = UnityEngine.Object.FindObjectOfType<ShopGoldNotice>();
            Assert.Equal("5000", Text(notice, "LableSprite/Label"));

            UICamera.Click(notice.transform.Find("ButtonOK").gameObject);
            Run(0.3f);
            // Unity overloads == so a destroyed object compares equal to null. Assert.Null would
            // check only the plain C# reference and fail here.
            Assert.True(notice == null);
            Assert.True(ViewManager.instance.IsShopView);
            // Shows the same first coin item checked in the exchange test, which proves the OK
            // opened the shop.
            Assert.Equal("x1000", Text(Shop + "CoinItems[0]/ReNum"));
        }

        /// <summary>
        /// Opens the bag and replies with `items` entries, then returns the slot components under
        /// the bag view. Even indexes hold item 1 and odd ones item 102, each with num = index + 1.
        /// For example, with 25 entries, entry 19 is item 102 with 20 of it.
        /// </summary>
        BagItemLogic[] OpenBag(int items)
        {
            Click(Hub + "SlicedBottom/Offset/ButtonBag");
            MsgUpdateBagInfo bag = new MsgUpdateBagInfo();
            for (int i = 0; i < items; i++)
            {
                bag.bagdata.Add(new BagData { itemid = i % 2 == 0 ? 1 : 102, num = i + 1 });
            }
            Reply(bag);
            Assert.Equal(ViewManager.BAG_VIEW, ViewManager.instance.ViewState);
            return GameObject.Find(Hub + "BagpackBorder/Offset").GetComponentsInChildren<BagItemLogic>();
        }

        [Fact]
        public void ABackpackReopenedEmptyShowsTwentyBlankSlotsAndAPressShowsNoTooltip()
        {
            // A full bag of 21 is shown first, then the bag is reopened with an empty reply. This
            // checks that slots filled earlier are cleared, not merely left as they were.
            OpenBag(21);
            Run(0.5f);
            Click(Hub + "InfoBorder/Offset/InfoDynamic(Clone)/ButtonReturn");
            BagItemLogic[] slots = OpenBag(0);

            // Opening the bag also sends a MsgUpdateBagInfo, and this asserts that it did.
            Assert.Contains(sent, m => m is MsgUpdateBagInfo);
            // The slot count stays 20 even when the reply is empty.
            Assert.Equal(20, slots.Length);
            foreach (BagItemLogic slot in slots)
            {
                Assert.False(slot.transform.Find("ItemIcon").gameObject.activeSelf);
                Assert.Equal(string.Empty, Text(slot, "ItemNum"));
            }
            // Pressing a slot with no item opens no tooltip.
            UICamera.Press(slots[0].transform.Find("Border").gameObject, true);
            Assert.Null(UnityEngine.Object.FindObjectOfType<BagpackTooltip>());
        }

        [Fact]
        public void BackpackWithMoreItemsThanSlotsShowsTheFirstTwentyAndATooltipWhilePressed()
        {
            BagItemLogic[] slots = OpenBag(25);

            Assert.Equal(20, slots.Length);
            // Slot 19 shows entry 19 (item 102, num 20, icon Icon/Part1). Entries 20 to 24 have no
            // slot.
            Assert.Equal("20", Text(slots[19], "ItemNum"));
            Assert.Equal("Icon/Part1", slots[19].transform.Find("ItemIcon").GetComponent<UISprite>().spriteName);

            // Slot 1 holds item 102 as well. The tooltip exists only while the press lasts and is
            // destroyed on release, hence the == null check.
            UICamera.Press(slots[1].transform.Find("Border").gameObject, true);
            Run(0.3f);
            BagpackTooltip tip = UnityEngine.Object.FindObjectOfType<BagpackTooltip>();
            Assert.Equal("Barrel part Mk2", Text(tip, "Name"));
            Assert.Equal(StringUtil.COMSUNM_DES, Text(tip, "Description1"));
            UICamera.Press(slots[1].transform.Find("Border").gameObject, false);
            Run(0.3f);
            Assert.True(tip == null);
        }

        [Fact]
        public void TickerOpensThePlayerRanksWhichMarkTheTopThreeAndShowMyRow()
        {
            // Two rows: rank 1 "ace" with legion Steel, and the player (id 7) at rank 4 with no
            // legion name.
            MsgResponseTopList top = new MsgResponseTopList();
            top.list.Add(new TopListData { playerid = 9, name = "ace", score = 900, rank = 1, level = 5, guild_name = "Steel" });
            top.list.Add(new TopListData { playerid = 7, name = "tester", score = 120, rank = 4, level = 3 });
            Reply(top);
            string ticker = Hub + "MainBorder/Offset/RankControl/PersonPanel";
            // The hub ticker shows the player's name in label 1. Label 2 shows the empty-legion
            // text.
            Assert.Equal("tester", Text(ticker + "/playerRankLabel[1]"));
            Assert.Equal(StringUtil.LEGION_EMPTY, Text(ticker + "/playerRankLabel[2]"));

            // Clearing `sent` means the next check only sees messages caused by clicking the
            // ticker.
            sent.Clear();
            Click(ticker);
            Assert.Equal(ViewManager.RANK_VIEW, ViewManager.instance.ViewState);
            Assert.Contains(sent, m => m is MsgRequestRank);
            Reply(top);
            // The rank reply fills the player's own row, so it must come after the list for both
            // checks to hold.
            Reply(new MsgResponseRank { rank = 4, rank_str = "4" });

            PlayerRankItem[] rows = GameObject.Find(Rank + "PlayerRank/mGrid").GetComponentsInChildren<PlayerRankItem>();
            Assert.Equal(2, rows.Length);
            // Rank 1 gets a sprite. Rank 4 gets its number as text, its sprite is hidden, and its
            // missing legion shows the empty-legion text.
            Assert.Equal("Rank/Rank1", rows[0].transform.Find("rankSprite").GetComponent<UISprite>().spriteName);
            Assert.Equal("4", Text(rows[1], "rankText"));
            Assert.False(rows[1].transform.Find("rankSprite").gameObject.activeSelf);
            Assert.Equal(StringUtil.LEGION_EMPTY, Text(rows[1], "guildNameText"));
            Assert.Equal("4", Text(Rank + "PlayerRank/myItem/rankLabel"));
            Assert.Equal("tester", Text(Rank + "PlayerRank/myItem/playerName"));
        }

        [Fact]
        public void LegionRanksShowJoinWithoutALegionAndMyLegionsRankWithOne()
        {
            // The legion panel opens the guild rank view and requests the guild top list.
            Click(Hub + "MainBorder/Offset/RankControl/LegionPanel");
            Assert.Equal(ViewManager.RANK_GUILD_VIEW, ViewManager.instance.ViewState);
            Assert.Contains(sent, m => m is MsgRequestGuildTopList);
            // Looked up once and reused, so both replies below must update this same object.
            GameObject mine = GameObject.Find(Rank + "GuildRank/mMyGuid");

            // An empty legion name shows the join prompt and hides the info block. A named reply
            // reverses that and fills in name and rank.
            Reply(new MsgResponseGuildRank { name = "" });
            Assert.True(mine.transform.Find("JoinGuildObj").gameObject.activeSelf);
            Assert.False(mine.transform.Find("GuildInfoObj").gameObject.activeSelf);

            Reply(new MsgResponseGuildRank { name = "Steel", rank = 5 });
            Assert.False(mine.transform.Find("JoinGuildObj").gameObject.activeSelf);
            Assert.Equal("Steel", Text(mine.transform, "GuildInfoObj/guildNameText"));
            Assert.Equal("5", Text(mine.transform, "GuildInfoObj/rankText"));
        }
    }
}
