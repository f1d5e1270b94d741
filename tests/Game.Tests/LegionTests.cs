/*
 * Drives the legion screen through clicks and typed text, then checks either the requests the
 * client sent (read back with Last, which the tests treat as null when nothing of that type went
 * out) or what the screen shows once a reply is fed in. Guild builds the one legion the own-legion
 * tests reply with. OpenCreator and OpenOwnLegion reach the two starting screens, and RowObject
 * finds list rows by their name label. Prepare and CleanUp clear the shared LocalGuildInfo
 * singleton so one test's legion does not show up in the next.
 */
using game_common.net_msg;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The legion screen of the GameUI scene as the host builds it; replies fed through OzTcpClient.
    public class LegionTests : HubScene
    {
        /// <summary>
        /// Every path ends in a slash so that a child name can be appended directly; Shower is the
        /// panel that shows a created or joined legion.
        /// </summary>
        const string Legion = Hub + "LegionBorder/Offset/RootPanel/";
        const string Shower = Legion + "LegionShower(Clone)/";

        /// <summary>
        /// Player 1, named me, has the same id as the first member Guild adds, and the same id as
        /// its president when leader is true; CreateWithoutTheGoldSendsNothing lowers the 500 gold
        /// to 99.
        /// </summary>
        public LegionTests()
            : base(null, new PlayerInfo { playerid = 1, name = "me", level = 3, goldnum = 500 }, 0.3f)
        {
        }

        protected override void Prepare()
        {
            // The guild data sits on a singleton that outlives each test instance, so it is
            // cleared here and again in CleanUp.
            LocalGuildInfo.instance.LocalGuildData = null;
        }

        protected override void CleanUp()
        {
            LocalGuildInfo.instance.LocalGuildData = null;
        }

        void Ok()
        {
            // Clicks OK on whichever MessageWindow FindObjectOfType returns; if no window shows,
            // that call returns null and this throws, so a missing window fails the test.
            Click(UnityEngine.Object.FindObjectOfType<MessageWindow>().transform.Find("mButtonOk").gameObject);
        }

        // The row of a grid whose Name label starts with name.
        static GameObject RowObject(string grid, string name)
        {
            // Only direct children of the grid are checked, in order, and inactive rows and rows
            // without a Name child are skipped. The label only has to start with name. Null when
            // no row fits, which is how NotFullFilterDropsFullLegions sees a row filtered out.
            foreach (Transform row in Find(grid).transform)
            {
                Transform label = row.Find("Name");
                if (row.gameObject.activeSelf && label != null && label.GetComponent<UILabel>().text.StartsWith(name))
                {
                    return row.gameObject;
                }
            }
            return null;
        }

        // Tigers, rank 1: me (leader or plain member), bob (deputy, or the leader), ann; joe applies.
        static GuildData Guild(bool leader)
        {
            // president is a player id: 1 makes me the leader and 2 makes bob the leader. With
            // leader true, me has level 100 and bob 99; with leader false, bob has 100 and me 0.
            // The three members give the 3/20 count, and joe is the one pending application.
            GuildData g = new GuildData { name = "Tigers", rank = 1, flag = 2, president = leader ? 1u : 2u, info = "hello" };
            g.member.Add(new GuildMember { playerid = 1, name = "me", guild_level = leader ? 100u : 0u });
            g.member.Add(new GuildMember { playerid = 2, name = "bob", guild_level = leader ? 99u : 100u, offline_time = 5 });
            g.member.Add(new GuildMember { playerid = 3, name = "ann" });
            g.apply.Add(new GuildMember { playerid = 4, name = "joe" });
            return g;
        }

        void OpenCreator()
        {
            Click("UI Root/UIManager/MainUI/MainBorder/Offset/ButtonTieHua");
            Click(Legion + "LegionOperator(Clone)/ButtonCreate");
        }

        void OpenOwnLegion(bool leader)
        {
            // With a guild name already on the player, the legion button asks for that guild by
            // name, as the assertion checks.
            PlayerData.instance.playerInfo.guild_name = "Tigers";
            Click("UI Root/UIManager/MainUI/MainBorder/Offset/ButtonTieHua");
            Assert.Equal("Tigers", Last<MsgRequestGuildData>().name);
            Reply(new MsgResponseGuildData { guild = Guild(leader) });
        }

        [Fact]
        public void CreateSendsTheRequestAndTheReplyShowsTheNewLegion()
        {
            OpenCreator();
            string creator = Legion + "LegionCreator(Clone)/";
            UICamera.Type(Find(creator + "NameInput"), "Tigers");
            // The third flag in the creator's grid is picked, which is why the request carries
            // flag 2.
            UICamera.Click(Find(creator + "Grid").transform.GetChild(2).gameObject);
            Click(creator + "ButtonCreate");
            // Creation goes through a confirmation window, and the request is only checked after
            // OK.
            Ok();

            MsgRequestCreateGuild create = Last<MsgRequestCreateGuild>();
            Assert.Equal("Tigers", create.guild.name);
            Assert.Equal(1u, create.guild.rank);
            Assert.Equal(2u, create.guild.flag);
            Reply(new MsgResponseCreateGuild { guild = Guild(true) });
            // Guild(true) makes me the president and bob level 99, so me fills the main post and
            // bob the first second post.
            Assert.Equal("Tigers", Find(Shower + "LegionName").GetComponent<UILableSprite>().text);
            Assert.Equal("me", Text(Shower + "mPostsview/Offset/MainPost/Name"));
            Assert.Equal("bob", Text(Shower + "mPostsview/Offset/SeconPost[0]/Name"));
        }

        [Fact]
        public void SearchAndJoinSendTheirRequests()
        {
            Click("UI Root/UIManager/MainUI/MainBorder/Offset/ButtonTieHua");
            Click(Legion + "LegionOperator(Clone)/ButtonJoin");
            Assert.NotNull(Last<MsgRequestRecommandGuild>());
            string searcher = Legion + "LegionSearcher(Clone)/";
            UICamera.Type(Find(searcher + "NameInput"), "Ti");
            Click(searcher + "ButtonSearch");
            Assert.Equal("Ti", Last<MsgRequestSearchGuild>().name);

            MsgResponseSearchGuild found = new MsgResponseSearchGuild();
            found.guilds.Add(new GuildSummary { name = "Titans", rank = 1, all_member = 5 });
            found.guilds.Add(new GuildSummary { name = "Tigers", rank = 1, all_member = 3 });
            Reply(found);
            GameObject row = RowObject(searcher + "Grid", "Titans");
            Assert.Equal(StringUtil.JION_REQUEST, row.transform.Find("RequestButton/JionState").GetComponent<UILabel>().text);
            UICamera.Click(row.transform.Find("RequestButton").gameObject);
            Assert.Equal("Titans", Last<MsgRequestJoinGuild>().name);
            // A row starts in the request state; after a join reply that names Titans with a fail
            // reason, the row, looked up again, shows the waiting state.
            Reply(new MsgResponseJoinGuild { fail_reason = "wait for accept", name = "Titans" });
            row = RowObject(searcher + "Grid", "Titans");
            Assert.Equal(StringUtil.JION_WAIT, row.transform.Find("RequestButton/JionState").GetComponent<UILabel>().text);
        }

        [Fact]
        public void OwnLegionShowsItsViewsAndTheirActionsSendTheirRequests()
        {
            OpenOwnLegion(true);
            Assert.Equal("me", Text(Shower + "mPostsview/Offset/MainPost/Name"));
            Assert.Equal("bob", Text(Shower + "mPostsview/Offset/SeconPost[0]/Name"));
            Assert.Equal("hello", Text(Shower + "NoticeItem/NoticeContent"));
            Click(Shower + "NoticeItem/Editable");
            UICamera.Type(Find(Shower + "NoticeItem/NoticeInput"), "war at nine");
            Click(Shower + "NoticeItem/Editable");
            // Editable toggles the notice editor: the first click opens it and the second sends
            // the typed text as the guild's new info.
            Assert.Equal("war at nine", Last<MsgRequestSetGuild>().guild.info);

            Click(Shower + "LegionIcon[0]");
            // Three members in Guild against 20, the same 20 that NotFullFilterDropsFullLegions
            // treats as full.
            Assert.Equal("3/20", Text(Shower + "mOverview/Offset/Member"));
            Click(Shower + "mOverview/Offset/ButtonMember");
            string grid = Shower + "mMemberview/Offset/ScrolView/Grid";
            Assert.Equal("me", Text(Shower + "mMemberview/Offset/PersonView/Name"));
            // a scroll drag ends with the rows still holding their members
            UICamera.Drag(Find(Shower + "mMemberview/Offset/ScrolView"), new Vector2(0, 20));
            // Appointing ann, player 3, sends level 99, the level Guild gives bob as deputy when
            // me leads.
            UICamera.Click(RowObject(grid, "ann").transform.Find("FuncTable/ButtonAppoint").gameObject);
            Assert.Equal(3u, Last<MsgRequestSetGuildMember>().member.playerid);
            Assert.Equal(99u, Last<MsgRequestSetGuildMember>().member.guild_level);
            UICamera.Click(RowObject(grid, "bob").transform.Find("FuncTable/ButtonDropout").gameObject);
            Assert.Equal(2u, Last<MsgRequestSetGuildMember>().member.playerid);
            // Dropout on bob sends a member update for player 2 with kick set to 1.
            Assert.Equal(1u, Last<MsgRequestSetGuildMember>().kick);

            // The info panel's return button leaves the member view so the overview's apply button
            // can be reached.
            Click("UI Root/UIManager/MainUI/InfoBorder/Offset/InfoDynamic(Clone)/ButtonReturn");
            Click(Shower + "mOverview/Offset/ButtonApply");
            UICamera.Click(RowObject(Shower + "mApplyview/Offset/ScrolView/Grid", "joe").transform.Find("FuncTable/ButtonAgree").gameObject);
            Assert.Equal(4u, Last<MsgRequestExamineGuildApplication>().playerid);
            Assert.Equal(1u, Last<MsgRequestExamineGuildApplication>().admit);
        }

        [Fact]
        public void CreatorCutsLongNamesAndRefusesSymbols()
        {
            OpenCreator();
            string creator = Legion + "LegionCreator(Clone)/";
            UICamera.Type(Find(creator + "NameInput"), "Tigersclaw9");
            // The eleven-character name is cut to its first eight characters, and letters and
            // digits raise no error.
            Assert.Equal("Tigerscl", Find(creator + "NameInput").GetComponent<UIInput>().value);
            Assert.Null(Find(creator + "ExceptInfo"));
            UICamera.Type(Find(creator + "NameInput"), "Ti@gers");
            Assert.NotNull(Find(creator + "ExceptInfo"));
            Click(creator + "ButtonCreate");
            // While the symbol error shows, the create button opens no confirmation window.
            Assert.Null(UnityEngine.Object.FindObjectOfType<MessageWindow>());
        }

        [Fact]
        public void CreateWithoutTheGoldSendsNothing()
        {
            PlayerData.instance.playerInfo.goldnum = 99;
            OpenCreator();
            UICamera.Type(Find(Legion + "LegionCreator(Clone)/NameInput"), "Tigers");
            Click(Legion + "LegionCreator(Clone)/ButtonCreate");
            // A window still appears and is closed with OK, but with 99 gold no create request
            // follows.
            Ok();
            Assert.Null(Last<MsgRequestCreateGuild>());
        }

        [Fact]
        public void NotFullFilterDropsFullLegions()
        {
            Click("UI Root/UIManager/MainUI/MainBorder/Offset/ButtonTieHua");
            Click(Legion + "LegionOperator(Clone)/ButtonJoin");
            MsgResponseRecommandGuild found = new MsgResponseRecommandGuild();
            found.guilds.Add(new GuildSummary { name = "Titans", rank = 1, all_member = 20 });
            found.guilds.Add(new GuildSummary { name = "Tigers", rank = 1, all_member = 19 });
            Reply(found);
            string grid = Legion + "LegionSearcher(Clone)/Grid";
            Assert.NotNull(RowObject(grid, "Titans"));
            // The toggle drops the 20-member legion and keeps the 19-member one.
            Click(Legion + "LegionSearcher(Clone)/ToggleNotFull");
            Assert.Null(RowObject(grid, "Titans"));
            Assert.NotNull(RowObject(grid, "Tigers"));
        }

        [Fact]
        public void PlainMemberCanNeitherAppointNorEditTheNotice()
        {
            OpenOwnLegion(false);
            Click(Shower + "NoticeItem/Editable");
            // In Guild(false) bob leads, and for the plain member the notice editor toggle stays
            // off after the click.
            Assert.False(Find(Shower + "NoticeItem/NoticeEditor").GetComponent<UIToggle>().value);
            Click(Shower + "LegionIcon[0]");
            Click(Shower + "mOverview/Offset/ButtonMember");
            Transform ann = RowObject(Shower + "mMemberview/Offset/ScrolView/Grid", "ann").transform;
            Assert.False(ann.Find("FuncTable/ButtonDropout").gameObject.activeSelf);
            // The dropout button is hidden, and a click on appoint sends neither a member update
            // nor a guild update.
            UICamera.Click(ann.Find("FuncTable/ButtonAppoint").gameObject);
            Assert.Null(Last<MsgRequestSetGuildMember>());
            Assert.Null(Last<MsgRequestSetGuild>());
        }
    }
}
