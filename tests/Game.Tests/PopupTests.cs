/*
 * Opens the hub's popups the way the server does, by pushing messages into the client, and checks
 * what each popup shows and which messages its buttons send. Shown and Text read the popup of a
 * given component type and count an object only while it is active in the hierarchy. Award fires a
 * reward message and steps frames until the shared award animation shows, returning its icon
 * sprite and count as one string. Some tests set TimerTicker's time so the sign-in countdown rests
 * on fixed local times; the last test checks that popups pushed together open one at a time.
 */
using System;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The hub's popups in the GameUI scene as the host builds it, opened by the messages the server pushes.
    public class PopupTests : HubScene
    {
        /// <summary>
        /// The energy of 20 is what the energy dialog test shows and then regenerates from.
        /// </summary>
        public PopupTests()
            : base("popup-tests", new PlayerInfo { playerid = 7, name = "tester", level = 3, goldnum = 30, coinnum = 1500, energy = 20 }, 1f)
        {
        }

        protected override void Prepare()
        {
            LocalData.instance.SetBoolValue("New_Guide_Player", true);
        }

        void Push(Msg msg)
        {
            Reply(msg);
        }

        // The award popup's icon and count as it flies in (it hides again when its animation ends).
        static string Award(Msg msg)
        {
            OzTcpClient.instance.FireMsg(msg);
            // At most 40 frames of 0.05 s, two seconds of game time, wait for the icon; if it
            // never shows, the read below throws.
            for (int i = 0; i < 40 && Shown<CommonAward>("PlayAnimation/AnimatorObjec/ItemIcon") == null; i++)
            {
                Engine.Step(0.05f);
            }
            // Sprite name and count label are joined with one space, for example BigIcon/GoldIcon
            // +1300.
            return Shown<CommonAward>("PlayAnimation/AnimatorObjec/ItemIcon").GetComponent<UISprite>().spriteName + " " + Text<CommonAward>("PlayAnimation/AnimatorObjec/ItemNum");
        }

        // The popup's object under its window, when the window shows.
        static GameObject Shown<T>(string path = null) where T : Component
        {
            T window = UnityEngine.Object.FindObjectOfType<T>();
            // A null path means the window itself; the result is null when the window or the child
            // is missing, or the object is not active in the hierarchy.
            Transform t = window == null ? null : path == null ? window.transform : window.transform.Find(path);
            return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        static string Text<T>(string path) where T : Component
        {
            return Shown<T>(path).GetComponent<UILabel>().text;
        }

        void Click<T>(string path) where T : Component
        {
            Click(Shown<T>(path));
        }

        static uint Seconds(DateTime local)
        {
            // DateTimeOffset takes the local offset of a local DateTime, so the Unix seconds match
            // the local noon the tests build from DateTime.Today.
            return (uint)new DateTimeOffset(local).ToUnixTimeSeconds();
        }

        [Fact]
        public void DailySignInShowsTheThirtyDaysAndItsButtonClaimsTodaysAward()
        {
            DateTime noon = DateTime.Today.AddHours(12);
            TimerTicker.instance.time = Seconds(noon);
            // Day 2 is the one to claim today (today 1), and time lies two days before the
            // ticker's noon.
            Push(new MsgDailySign { action = 1, id = 2, today = 1, time = Seconds(noon.AddDays(-2)) });
            Assert.Equal(30, Shown<DailyRegistration>("Parent").transform.childCount);
            Assert.NotNull(Shown<DailyRegistration>("Parent/AwardItem01/SignedMask"));
            Assert.Null(Shown<DailyRegistration>("Parent/AwardItem02/SignedMask"));
            Assert.NotNull(Shown<DailyRegistration>("Parent/AwardItem02/SelectLight"));
            Assert.Equal("1300", Text<DailyRegistration>("Parent/AwardItem02/Description"));
            // Both reset texts fit a reset at 05:00 on the 29th day after time's day: that day is
            // two days ago here, so the reset is 27 days ahead at 05:00, which is 26 days 17 hours
            // after noon.
            Assert.Equal("签到奖励将在 [FFFF00]26天17时[-]后重置", Text<DailyRegistration>("TimeReset"));

            Click<DailyRegistration>("ButtonAward");
            Assert.Contains(sent, m => m is MsgDailySign && ((MsgDailySign)m).action == 2);
            // The claim reply, action 2, plays an award of 1300 gold; the status push that
            // follows, with today 0, marks the button claimed and disables it.
            Assert.Equal("BigIcon/GoldIcon +1300", Award(new MsgDailySign { action = 2, id = 3, today = 0 }));
            Push(new MsgDailySign { action = 1, id = 3, today = 0 });
            Assert.Equal("已领取", Text<DailyRegistration>("ButtonAward/LabelAward"));
            Assert.False(Shown<DailyRegistration>("ButtonAward").GetComponent<UIButton>().isEnabled);
        }

        [Fact]
        public void OnTheLastDayTheResetCountsHoursAndTheTankAwardShowsThatTank()
        {
            DateTime noon = DateTime.Today.AddHours(12);
            TimerTicker.instance.time = Seconds(noon);
            Push(new MsgDailySign { action = 1, id = 29, today = 1, time = Seconds(noon.AddDays(-28).AddHours(-2)) });
            // time's day is 28 days ago, so the same rule puts the reset at 05:00 tomorrow, 17
            // hours after noon, and only hours are shown.
            Assert.Equal("签到奖励将在 [FFFF00]17时[-]后重置", Text<DailyRegistration>("TimeReset"));
            Assert.NotNull(Shown<DailyRegistration>("Parent/AwardItem29/SelectLight"));
            Assert.NotNull(Shown<DailyRegistration>("Parent/AwardItem28/SignedMask"));

            Click<DailyRegistration>("ButtonAward");
            // Day 30's award is a tank and shows that tank's icon.
            Assert.StartsWith("Icon/Tank_4 ", Award(new MsgDailySign { action = 2, id = 30, today = 0 }));
        }

        [Fact]
        public void ExchangeCodeSendsSevenLettersOrDigitsAndShowsTheServersAnswer()
        {
            Push(new MsgDailySign { action = 1, id = 0, today = 1 });
            Assert.Null(Shown<ExchangeCode>());
            // The exchange view stays hidden until its toggle in the activity panel is clicked,
            // and the click hides the sign-in view.
            Click<ActivityPanelControl>("ToggleExchange");
            Assert.Null(Shown<DailyRegistration>());
            UICamera.Type(Shown<ExchangeCode>("CodeInput"), "ABC1234");
            Click<ExchangeCode>("Exchange");
            Assert.Equal("ABC1234", ((MsgExchangeCode)sent.FindLast(m => m is MsgExchangeCode)).code);

            Push(new MsgExchangeCode { ret = 2 });
            Assert.Equal(StringUtil.EXCHANGE_FAIL, Text<ExchangeCode>("ExceptInfo/Message"));
            // ret 1 with coin 20 and gold 50 plays two awards in turn, coins first and then gold;
            // the loop waits up to 60 frames for the gold.
            Assert.Equal("BigIcon/CoinIcon +20", Award(new MsgExchangeCode { ret = 1, coin = 20, gold = 50 }));
            for (int i = 0; i < 60 && (Shown<CommonAward>("PlayAnimation/AnimatorObjec") == null || Text<CommonAward>("PlayAnimation/AnimatorObjec/ItemNum") != "+50"); i++)
            {
                Engine.Step(0.05f);
            }
            Assert.Equal("BigIcon/GoldIcon", Shown<CommonAward>("PlayAnimation/AnimatorObjec/ItemIcon").GetComponent<UISprite>().spriteName);
            Run(3f);
            // Three seconds later, both the award popup and the activity panel are gone.
            Assert.Null(Shown<CommonAward>());
            Assert.Null(Shown<ActivityPanelControl>());
        }

        [Fact]
        public void AnExchangeCodeOfSixCharactersOrWithASymbolCannotBeSent()
        {
            Push(new MsgDailySign { action = 1, id = 0, today = 1 });
            Click<ActivityPanelControl>("ToggleExchange");
            GameObject input = Shown<ExchangeCode>("CodeInput");
            UIButton exchange = Shown<ExchangeCode>("Exchange").GetComponent<UIButton>();
            // Six characters leave the button disabled with no error, a symbol adds the format
            // error, and an eighth character is cut off, leaving a valid seven.
            UICamera.Type(input, "ABC123");
            Assert.False(exchange.isEnabled);
            Assert.Null(Shown<ExchangeCode>("ExceptInfo"));
            UICamera.Type(input, "ABC-123");
            Assert.False(exchange.isEnabled);
            Assert.Equal(StringUtil.EXCHANGE_FORMAT_ERR, Text<ExchangeCode>("ExceptInfo/Message"));
            UICamera.Type(input, "ABC12345");
            Assert.Equal("ABC1234", input.GetComponent<UIInput>().value);
            Assert.True(exchange.isEnabled);
        }

        [Fact]
        public void EnergyDialogShowsTheFuelAndBuysItAndTheFuelRegeneratesOnItsTimer()
        {
            // The energy timer starts 358 s before the ticker's time; after two more seconds the
            // test expects one unit added, 20 to 21, and a countdown reading 05:5x.
            PlayerData.instance.playerInfo.cal_energy_time = TimerTicker.instance.time - 358;
            UICamera.Click(GameObject.Find("UI Root/UIManager/MainUI/InfoBorder/Offset/InfoDynamic(Clone)/ButtonEnergy"));
            Assert.Contains(sent, m => m is MsgBuyEnergy && ((MsgBuyEnergy)m).action == 1);
            Push(new MsgBuyEnergy { action = 1, num = 3, gold = 10 });
            // With num 3 the dialog shows 20 over 23, BuyTimes 1/ 4 and a cost of 10; in the last
            // test, num 2 gives 2/ 4.
            Assert.Equal("[ffa629]20[-]/[c4c1be]23[-]", Text<EnergyInCharge>("Energy"));
            Assert.Equal("1/ 4", Text<EnergyInCharge>("BuyTimes"));
            Assert.Equal("10", Text<EnergyInCharge>("Coin"));

            Click<EnergyInCharge>("ButtonBuy");
            MsgBuyEnergy buy = (MsgBuyEnergy)sent.FindLast(m => m is MsgBuyEnergy);
            Assert.True(buy.action == 2 && buy.num == 3);
            Run(2f);
            Assert.Equal(21, PlayerData.instance.playerInfo.energy);
            Assert.StartsWith("05:5", Text<EnergyInCharge>("ResetTime"));
        }

        [Fact]
        public void MailListsTheLettersClaimsOneAndOpensAgainAfterClosing()
        {
            MsgMailInfo mails = new MsgMailInfo();
            // Rows are named MailItem, the index, an underscore and the mail id. State 1 can be
            // claimed, with its coin award in slot [1]; state 0 is masked and has no claim button.
            mails.mail.Add(new MailData { id = 5, label = "Welcome", text = "A gift", state = 1, coin = 100 });
            mails.mail.Add(new MailData { id = 6, label = "Unread", state = 0 });
            UICamera.Click(GameObject.Find("UI Root/UIManager/MainUI/InfoBorder/Offset/InfoDynamic(Clone)/ButtonMail"));
            Assert.Contains(sent, m => m is MsgMailInfo);
            Push(mails);
            Assert.Equal("Welcome", Text<MailSystemDialog>("mParent/MailItem0_1/Header"));
            Assert.Equal("100", Text<MailSystemDialog>("mParent/MailItem0_1/AwardItemList[1]/Value"));
            Assert.NotNull(Shown<MailSystemDialog>("mParent/MailItem1_2/MaskSprite"));
            Assert.Null(Shown<MailSystemDialog>("mParent/MailItem1_2/Recieve"));

            Click<MailSystemDialog>("mParent/MailItem0_1/Recieve");
            Assert.Equal(5, ((MsgGetMailReward)sent.FindLast(m => m is MsgGetMailReward)).id);
            // After closing, the same mail push opens the dialog again.
            Click<MailSystemDialog>("ButtonClose");
            Assert.Null(Shown<MailSystemDialog>());
            Push(mails);
            Assert.NotNull(Shown<MailSystemDialog>("mParent/MailItem0_1"));
        }

        [Fact]
        public void OffLineRewardShowsTheCoinsAndScoreItBrought()
        {
            Push(new MsgOffLineReward { coin = 200 });
            // Coins alone show with a space after the x and leave the score slot hidden; a score
            // fills that slot with its icon and no space.
            Assert.Equal("x 200", Text<OffLineReward>("Coin/mNum1"));
            Assert.Null(Shown<OffLineReward>("Gold"));
            Click<OffLineReward>("ButtonOK");
            Assert.Null(Shown<OffLineReward>());
            Push(new MsgOffLineReward { coin = 200, score = 30 });
            Assert.Equal("x30", Text<OffLineReward>("Gold/mNum2"));
            Assert.Equal("Icon/ScoreIcon", Shown<OffLineReward>("Gold/mSprite2").GetComponent<UISprite>().spriteName);
        }

        [Fact]
        public void PopupsArrivingTogetherShowOneAtATimeEachWithItsLatestValues()
        {
            Push(new MsgDailySign { action = 1, id = 1, today = 1 });
            Push(new MsgOffLineReward { coin = 200 });
            Push(new MsgBuyEnergy { action = 1, num = 3, gold = 10 });
            // Only the first pushed popup opens, and the others wait in order.
            Assert.NotNull(Shown<ActivityPanelControl>());
            Assert.Null(Shown<OffLineReward>());
            Assert.Null(Shown<EnergyInCharge>());

            Click<ActivityPanelControl>("ButtonClose");
            Assert.NotNull(Shown<OffLineReward>());
            Assert.Null(Shown<EnergyInCharge>());
            // A newer energy message pushed while the energy popup still waits replaces its
            // values, so the popup opens with 2/ 4 and 20.
            Push(new MsgBuyEnergy { action = 1, num = 2, gold = 20 });
            Click<OffLineReward>("ButtonOK");
            Assert.Null(Shown<OffLineReward>());
            Assert.Equal("2/ 4", Text<EnergyInCharge>("BuyTimes"));
            Assert.Equal("20", Text<EnergyInCharge>("Coin"));
        }
    }
}
