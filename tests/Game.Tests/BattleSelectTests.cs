/*
 * Drives the hub's battle selector, legion team invites and the 1945 event through clicks and
 * server messages, then checks the messages the client sent and what the UI shows. Each test
 * starts from a hub built for player 7 of guild Steel. Prepare resets the static guide, enrolment
 * and team state before the game manager is built, and CleanUp clears it again, because these
 * statics outlive a single test. Sent<T> reads the record of outgoing messages, which the
 * constructor empties so that only a test's own sends count. Some server notices are given as
 * direct replies; others are sent as lines through the test server and waited for in real time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using game_common.net_msg;
using ProtoBuf.Net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The battle selector, team invites and the 1945 event, in the GameUI scene as the host builds it, the player signed in.
    public class BattleSelectTests : HubScene
    {
        const string Selector = Hub + "BattleBorder/Offset/BattleSelector(Clone)/";
        const string Event = Hub + "HegemonyBorder/Offset/HegemonyDynamic(Clone)/";

        public BattleSelectTests()
            : base("battle-select-tests", new PlayerInfo { playerid = 7, name = "tester", level = 3, energy = 20, curtanktype = 1, guild_name = "Steel" })
        {
            // Drops whatever the base setup recorded, so each test's Sent<T> counts start at zero.
            sent.Clear();
        }

        protected override void Prepare()
        {
            // The guide step, enrolment state and team info are static and survive between tests,
            // so they are reset before Build creates the hub.
            GuideCommon.iCurrentStep = 0;
            EnrollCommon.mAction = EnrollState.UnMatching;
            LocalGuildInfo.instance.ClearBattleTeamInfo();
            GameManager.Instance.Build();
        }

        protected override void CleanUp()
        {
            // Undoes any guild data a test set and leaves enrolment unmatched for the next test.
            LocalGuildInfo.instance.LocalGuildData = null;
            LocalGuildInfo.instance.ClearBattleTeamInfo();
            EnrollCommon.mAction = EnrollState.UnMatching;
        }

        void Click(Component parent, string child)
        {
            // Transform.Find returns null for a missing child, so a wrong path fails here with a
            // NullReferenceException rather than an assertion.
            Click(parent.transform.Find(child).gameObject);
        }

        static bool AlertShows(string text)
        {
            // Returns true when any showing dialog's first label among its children reads exactly
            // the text; dialogs without a label are skipped.
            foreach (ShowedDialog d in UnityEngine.Object.FindObjectsOfType<ShowedDialog>())
            {
                UILabel label = d.GetComponentInChildren<UILabel>();
                if (label != null && label.text == text)
                {
                    return true;
                }
            }
            return false;
        }

        static GuildMember Member(uint id, string name, uint capacity, uint offline = 0)
        {
            // offline defaults to 0, so a member counts as online unless a value is given; every
            // member gets tank type 2.
            return new GuildMember { playerid = id, name = name, fighting_capacity = capacity, offline_time = offline, tank_type = 2 };
        }

        List<T> Sent<T>() where T : Msg
        {
            // Keeps the order of sending, so an index such as [1] is the second message of that
            // type.
            return sent.FindAll(m => m is T).ConvertAll(m => (T)m);
        }

        [Fact]
        public void MeleeAndTeamEnterWithTheirBattleTypeAndTheLeaderInvitesAndAnswersAnInvite()
        {
            // The test expects melee entry to take the 20 energy set in the constructor down to 17
            // and to move the view to the battle state within the 0.6 s run.
            Click(Hub + "MainBorder/Offset/ButtonKaiZhan");
            Assert.Equal(ViewManager.BATTLE_VIEW, ViewManager.instance.ViewState);
            Click(Selector + "Normalview/ButtonMelee");
            Run(0.6f);
            Assert.Equal((uint)BattleType.MELEE, Assert.Single(Sent<MsgRequestEnterDungeon>()).battletype);
            Assert.Equal(17, PlayerData.instance.playerInfo.energy);
            Assert.Equal(UIViewState.Battle, ViewManager.instance.ViewState);

            // Entering left the selector, so the battle view is switched back by hand before the
            // next button is clicked.
            Notice.OnSwitchToView.Fire(ViewManager.BATTLE_VIEW);
            Click(Selector + "Normalview/ButtonTeam");
            Run(0.6f);
            Assert.Equal((uint)BattleType.TEAM, Sent<MsgRequestEnterDungeon>()[1].battletype);

            // the legion team: online members within 1000 of my fighting capacity can be invited
            Notice.OnSwitchToView.Fire(ViewManager.BATTLE_VIEW);
            Click(Selector + "Normalview/ButtonInvite");
            Assert.Equal("Steel", Assert.Single(Sent<MsgRequestGuildData>()).name);
            GuildData guild = new GuildData { name = "Steel", president = 7, rank = 1 };
            // Traced against that rule with tester at 1500: mate at 1800 is 300 away and online,
            // so is listed; away is in range but offline for 30; strong at 3000 is 1500 away;
            // tester is the player himself. Only mate's row is expected.
            guild.member.AddRange(new[] { Member(7, "tester", 1500), Member(8, "mate", 1800), Member(9, "away", 1500, 30), Member(10, "strong", 3000) });
            Reply(new MsgResponseGuildData { guild = guild });
            TeamInviteItem row = Assert.Single(GameObject.Find(Selector + "Teamview/InviteGrid").GetComponentsInChildren<TeamInviteItem>());
            Assert.Equal("mate", row.transform.Find("PlayerName").GetComponent<UILabel>().text);
            // The team slots show the leader first and the vacancy label in the next slot.
            Assert.Equal("tester", Text(Selector + "Teamview/TeamItems[0]/UserName"));
            Assert.Equal(StringUtil.LEGION_VACANCY, Text(Selector + "Teamview/TeamItems[1]/TankName"));

            // Selecting the row and then pressing invite sends one request naming mate, id 8.
            Click(row, "ToggleSelect");
            Click(Selector + "Teamview/ButtonInviteTeamer");
            Assert.Equal(8u, Assert.Single(Sent<MsgRequestInviteTeamMember>()).guest_id);

            // another leader's invite shows a box; a click on it opens the notice, whose OK accepts
            server.HandleLine("send MsgNotifyInviteTeamMember {\"host_id\":12}");
            // This line travels through the test server and arrives over the client's connection,
            // so the box is polled for up to five seconds of real time, stepping the engine and
            // sleeping between checks.
            DateTime end = DateTime.UtcNow.AddSeconds(5);
            while (UnityEngine.Object.FindObjectOfType<MessageBox>() == null && DateTime.UtcNow < end)
            {
                Run(0.05f);
                Thread.Sleep(5);
            }
            // If no box appeared in time, FindObjectOfType returns null and this line throws.
            UICamera.Click(UnityEngine.Object.FindObjectOfType<MessageBox>().gameObject);
            Run(0.6f);
            BattleNoticeControl notice = UnityEngine.Object.FindObjectOfType<BattleNoticeControl>();
            Assert.Equal(StringUtil.LEGION_BATTLE_NOTICE, notice.transform.Find("Message").GetComponent<UILabel>().text);
            Click(notice, "ButtonOK");
            MsgRequestAnswerInviteTeamMember answer = Assert.Single(Sent<MsgRequestAnswerInviteTeamMember>());
            Assert.Equal(12u, answer.host_id);
            // Accepting sends answer 1 back to host 12.
            Assert.Equal(1u, answer.answer);
        }

        [Fact]
        public void TooLittleEnergyAsksToBuyEnergyInsteadOfEntering()
        {
            // Two energy is below the cost that took 20 down to 17 in the first test, so melee
            // must not enter.
            PlayerData.instance.playerInfo.energy = 2;
            Click(Hub + "MainBorder/Offset/ButtonKaiZhan");
            Click(Selector + "Normalview/ButtonMelee");
            Run(1.2f);
            Assert.Empty(Sent<MsgRequestEnterDungeon>());
            // Instead, one buy-energy request with action 1 goes out, and the energy and the view
            // stay as they were.
            Assert.Equal(1, Assert.Single(Sent<MsgBuyEnergy>()).action);
            Assert.Equal(2, PlayerData.instance.playerInfo.energy);
            Assert.Equal(ViewManager.BATTLE_VIEW, ViewManager.instance.ViewState);
        }

        [Fact]
        public void InviteWhileMatchingForTheEventIsIgnored()
        {
            // While matching for the event with the battle view showing, an invite must produce
            // neither a box nor an answer.
            EnrollCommon.mAction = EnrollState.InMatching;
            Notice.OnSwitchToView.Fire(UIViewState.Battle);
            Reply(new MsgNotifyInviteTeamMember { host_id = 8 });
            Assert.Null(UnityEngine.Object.FindObjectOfType<MessageBox>());
            Assert.Empty(Sent<MsgRequestAnswerInviteTeamMember>());
        }

        [Fact]
        public void AtMostThreeInviteBoxesShowOnePerLeader()
        {
            // For hosts 8, 9, 8, 10 and 11, the repeated 8 makes no second box, which leaves four
            // leaders; only three boxes may show.
            foreach (uint host in new uint[] { 8, 9, 8, 10, 11 })
            {
                Reply(new MsgNotifyInviteTeamMember { host_id = host });
            }
            Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<MessageBox>().Length);
        }

        [Fact]
        public void EventPanelEnrolsListsTheRanksAndShowsTheMatchingState()
        {
            // Opening the event requests the 1945 list of three and this player's own summary, and
            // the condition label is expected to begin with the listed tanks.
            Click(Hub + "SlicedBottom/Offset/ButtonActivity");
            Assert.Equal(ViewManager.HEGEMONY_VIEW, ViewManager.instance.ViewState);
            Assert.Contains(Sent<MsgRequestCommonList>(), m => m.common_list_name == "1945" && m.list_count == 3);
            Assert.Equal(7u, Assert.Single(Sent<MsgRequestCommonListSummary>()).playerid);
            Assert.StartsWith("[E8AA49]T-34,[-][D2D2D2]M1A1,[-]", Text(Event + "MatchPanel/Condition"));

            // Two ranked players fill the first two of the three top slots, and the third shows
            // the empty label.
            MsgResponseCommonList list = new MsgResponseCommonList { common_list_name = "1945" };
            list.list.Add(new CommonListSummary { playerid = 9, name = "ace", rank = 1, score = 300, int1 = 5, int2 = 12, int3 = 4 });
            list.list.Add(new CommonListSummary { playerid = 11, name = "bravo", rank = 4, score = 200 });
            Reply(list);
            Assert.Equal("ace", Text(Event + "MatchPanel/RankBorder/RankPlayer[0]"));
            Assert.Equal("bravo", Text(Event + "MatchPanel/RankBorder/RankPlayer[1]"));
            Assert.Equal(StringUtil.LEGION_EMPTY, Text(Event + "MatchPanel/RankBorder/RankPlayer[2]"));
            HegemonyRankItem[] rows = GameObject.Find(Event + "RankPanel/RankGrid").GetComponentsInChildren<HegemonyRankItem>();
            Assert.Equal(2, rows.Length);
            // The first row, rank 1, uses the Rank1 icon and shows int2 (12) as its destroy count;
            // the second row shows its rank 4 as text.
            Assert.Equal("Rank/Rank1", rows[0].transform.Find("RankIcon").GetComponent<UISprite>().spriteName);
            Assert.Equal("12", rows[0].transform.Find("DestroyTimes").GetComponent<UILabel>().text);
            Assert.Equal("4", rows[1].transform.Find("RankText").GetComponent<UILabel>().text);
            // The player's own summary places him at rank 15.
            Reply(new MsgResponseCommonListSummary { data = new CommonListSummary { playerid = 7, name = "tester", rank = 15, score = 40 } });
            Assert.Equal("15", Text(Event + "MatchPanel/SelfRankItem/RankText"));

            // Enrolling sends enrollid 1 for player 7 with action 1. The echoed reply with state 0
            // sets the state to matching, changes the button to the unmatch label and shows the
            // matching indicator.
            Click(Event + "MatchPanel/MatchButton");
            MsgEnrollToMatch enrol = Assert.Single(Sent<MsgEnrollToMatch>());
            Assert.Equal(1u, enrol.enrollid);
            Assert.Equal(7u, enrol.playerid);
            Assert.Equal(1u, enrol.action);
            Reply(new MsgEnrollToMatch { enrollid = 1, state = 0, action = 1 });
            Assert.Equal(EnrollState.InMatching, EnrollCommon.mAction);
            Assert.Equal(StringUtil.UNMATCH, Text(Event + "MatchPanel/MatchButton/Label"));
            Assert.NotNull(GameObject.Find(Event + "MatchPanel/MatchState"));
        }

        [Fact]
        public void EnrollingWithATankNotInTheEventIsRefused()
        {
            // Tank type 10 is not among the event's tanks, so the button shows the not-tank alert
            // and sends nothing.
            PlayerData.instance.playerInfo.curtanktype = 10;
            Click(Hub + "SlicedBottom/Offset/ButtonActivity");
            Click(Event + "MatchPanel/MatchButton");
            Assert.True(AlertShows(StringUtil.ACTIVITY_NOT_TANK));
            Assert.Empty(Sent<MsgEnrollToMatch>());
            Assert.Equal(EnrollState.UnMatching, EnrollCommon.mAction);
        }

        [Fact]
        public void MatchOfferLeftToTimeOutIsDeclined()
        {
            Click(Hub + "SlicedBottom/Offset/ButtonActivity");
            // The matching reply followed by the offer opens the confirm window, and nothing is
            // answered while it waits.
            Reply(new MsgEnrollToMatch { enrollid = 1, state = 0, action = 1 });
            Reply(new MsgEnterOrNotToMatch { enrollid = 1 });
            ComfirmWindow offer = UnityEngine.Object.FindObjectOfType<ComfirmWindow>();
            Assert.Equal(EnrollCommon.ActivityName1, offer.transform.Find("Title").GetComponent<UILabel>().text);
            Assert.Empty(Sent<MsgEnterOrNotToMatch>());

            // Left alone for 11 s, the window answers by itself with 2 for player 7. Enrolment
            // then drops back to unmatched, the button reads match again and the window closes.
            Run(11f);
            MsgEnterOrNotToMatch answer = Assert.Single(Sent<MsgEnterOrNotToMatch>());
            Assert.Equal(2u, answer.answer);
            Assert.Equal(7u, answer.playerid);
            Assert.Equal(EnrollState.UnMatching, EnrollCommon.mAction);
            Assert.Equal(StringUtil.MATCH, Text(Event + "MatchPanel/MatchButton/Label"));
            Assert.Null(UnityEngine.Object.FindObjectOfType<ComfirmWindow>());
        }
    }
}
