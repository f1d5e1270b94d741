/*
 * Drives the hub screen through its buttons and through server messages, then checks the view
 * state, which panels exist and which messages the client sent. Each test starts from the player
 * built in the constructor, with the static guide step reset in Prepare. A panel counts as shown
 * when its "Offset" child can be found. The tests follow the info bar's return button back through
 * views, the new-player guide's tips and name prompt, and the server's answers to a paid rename.
 */
using game_common.net_msg;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The GameUI scene as the host builds it, the player signed in and the client connected to a server stand-in.
    public class HubTests : HubScene
    {
        /// <summary>
        /// Unity appends "(Clone)" to instantiated objects, so this prefix expects the info bar as
        /// a spawned copy.
        /// </summary>
        const string Info = Hub + "InfoBorder/Offset/InfoDynamic(Clone)/";

        /// <summary>
        /// Each field is picked so that a label traces back to it: level 3 becomes "Lv3" and energy
        /// 20 opens the energy text.
        /// </summary>
        public HubTests()
            : base("hub-tests", new PlayerInfo { playerid = 7, name = "tester", level = 3, goldnum = 30, coinnum = 1500, energy = 20, score = 120 })
        {
        }

        /// <summary>
        /// GuideCommon.iCurrentStep is static and outlives a single test; resetting it keeps the
        /// step-0 guide message expected at startup from depending on earlier tests.
        /// </summary>
        protected override void Prepare()
        {
            GuideCommon.iCurrentStep = 0;
        }

        /// <summary>
        /// GameObject.Find returns only active objects, so an inactive or destroyed Offset counts
        /// as hidden.
        /// </summary>
        static bool Shown(string panel)
        {
            return GameObject.Find(Hub + panel + "/Offset") != null;
        }

        [Fact]
        public void HubStartsWithTheInfoBarAndItsButtonsSwitchThePanels()
        {
            Assert.Equal("1500", Text(Info + "Gold"));
            Assert.Equal("30", Text(Info + "Coin"));
            Assert.Equal("Lv3", Text(Info + "Level"));
            Assert.Equal("tester", Text(Info + "Name"));
            // NGUI colour markup wraps the current and maximum energy; each [-] closes the colour
            // before it.
            Assert.Equal("[ffa629]20[-]/[c4c1be]23[-]", Text(Info + "Energy/Content"));
            // Startup sends these four requests; the tank-info one carries type -1 and the guide
            // step matches the 0 set in Prepare.
            Assert.Contains(sent, m => m is MsgRefresh);
            Assert.Contains(sent, m => m is MsgUpdateTankInfo && ((MsgUpdateTankInfo)m).type == -1);
            Assert.Contains(sent, m => m is MsgClientReady);
            Assert.Contains(sent, m => m is MsgPlayerGuideStep && ((MsgPlayerGuideStep)m).step == 0);
            Assert.Equal(ViewManager.MAIN_VIEW, ViewManager.instance.ViewState);
            Assert.True(Shown("MainBorder") && Shown("SlicedBottom") && !Shown("SettingBorder"));
            // On the main view the info bar has no return button; it appears only on other views.
            Assert.Null(GameObject.Find(Info + "ButtonReturn"));
            // Two quest entries give the task tip a count of "2".
            MsgUpdateQuestInfo quests = new MsgUpdateQuestInfo();
            quests.questdata.Add(new QuestData { type = 1, aimtime = 3 });
            quests.questdata.Add(new QuestData { type = 2, aimtime = 1 });
            Reply(quests);
            Assert.Equal("2", Text("TIPLogicControl/TaskTip/Num"));

            Click(Hub + "SlicedBottom/Offset/ButtonSetting");
            Assert.Equal(ViewManager.SETTING_VIEW, ViewManager.instance.ViewState);
            Assert.True(Shown("SettingBorder") && !Shown("MainBorder") && !Shown("SlicedBottom"));
            // While the return button is up, the shop button is gone from the info bar.
            Assert.Null(GameObject.Find(Info + "ButtonShop"));

            Click(Info + "ButtonReturn");
            Assert.Equal(ViewManager.MAIN_VIEW, ViewManager.instance.ViewState);
            Assert.True(Shown("MainBorder") && Shown("SlicedBottom") && !Shown("SettingBorder"));
        }

        [Fact]
        public void FullScreenHidesTheHubAndItsReturnButtonBringsItBack()
        {
            // Full screen removes the whole hub root, not just its panels.
            Click(Info + "ButtonFull");
            Assert.Equal(ViewManager.SHOP_VIEW_FULLSCREEN, ViewManager.instance.ViewState);
            Assert.Null(GameObject.Find(Hub));
            Click("UI Root/UIManager/FullScreen/ButtonReturn");
            Assert.Equal(ViewManager.MAIN_VIEW, ViewManager.instance.ViewState);
            Assert.True(Shown("MainBorder"));
            // The FullScreen return and full buttons swap back once the main view is restored.
            Assert.Null(GameObject.Find("UI Root/UIManager/FullScreen/ButtonReturn"));
            Assert.NotNull(GameObject.Find("UI Root/UIManager/FullScreen/ButtonFull"));
        }

        [Fact]
        public void ProfileReturnGoesBackToTheRankViewItWasOpenedFrom()
        {
            // Opening the rank view first lets the later return land back on it rather than on the
            // main view.
            Notice.OnSwitchToView.Fire((int)GameState.ScoreRank);
            PlayerInfoLogicController.onClickPlayerRankItem(9);
            Assert.Contains(sent, m => m is MsgRequestTopSummary && ((MsgRequestTopSummary)m).playerid == 9);
            PlayerSummary rival = new PlayerSummary { playerid = 9, name = "rival", level = 2 };
            // Three tanks of types 1 to 3; the names in items[1] and items[2] come from the game's
            // tank data, not from this summary.
            for (int type = 1; type <= 3; type++)
            {
                rival.tanks.Add(new TankSummary { type = type });
            }
            Reply(new MsgResponseTopSummary { data = rival });
            Assert.Equal(ViewManager.RANK_PLAYERINFO, ViewManager.instance.ViewState);
            Assert.Equal("rival", Text(Hub + "PlayerInfo/Offset/PlayerName"));
            Assert.Equal("M1A1", Text(Hub + "PlayerInfo/Offset/items[1]/tankName"));
            Assert.Equal("Tiger", Text(Hub + "PlayerInfo/Offset/items[2]/tankName"));

            // Return steps back one view at a time: profile, then rank, then main.
            Click(Info + "ButtonReturn");
            Assert.Equal(ViewManager.RANK_VIEW, ViewManager.instance.ViewState);
            Click(Info + "ButtonReturn");
            Assert.Equal(ViewManager.MAIN_VIEW, ViewManager.instance.ViewState);
        }

        [Fact]
        public void ReturnOnAScreenWithItsOwnBackStepsLetsThatScreenGoBack()
        {
            Click(Hub + "MainBorder/Offset/ButtonTieHua");
            Assert.Equal(ViewManager.LEGION_VIEW, ViewManager.instance.ViewState);
            // Opening a panel also plays the hub click clip through the shared UI audio source.
            Assert.Equal("Hub_Click", GameObject.Find("UI Root/UIAudio").GetComponent<AudioSource>().clip.name);
            Assert.True(Shown("LegionBorder") && !Shown("MainBorder"));
            Click(Info + "ButtonReturn");
            Assert.Equal(ViewManager.MAIN_VIEW, ViewManager.instance.ViewState);
            Assert.True(Shown("MainBorder") && !Shown("LegionBorder"));
        }

        [Fact]
        public void GuideNameTipLeadsToTheNicknameDialogWhichChecksAndSendsTheName()
        {
            Reply(new MsgPlayerGuideStep { step = GuideCommon.PLAYER_NAME_TIP });
            GuideMessageTip tip = UnityEngine.Object.FindObjectOfType<GuideMessageTip>();
            Assert.Equal("Type a name or roll a random one.", tip.transform.Find("Content").GetComponent<UILabel>().text);

            // With the guide running, the head icon opens the nickname dialog directly; compare
            // the paid rename test, where it opens the profile.
            Click(Info + "HeadIcon");
            NameSelectControler dialog = UnityEngine.Object.FindObjectOfType<NameSelectControler>();
            UIInput input = dialog.transform.Find("NameInput").GetComponent<UIInput>();
            UIButton confirm = dialog.transform.Find("ButtonOK").GetComponent<UIButton>();
            UILabel error = dialog.transform.Find("ExceptInfo").GetComponent<UILabel>();
            Assert.Equal("tester", input.value);
            Click(dialog.transform.Find("NameRand").gameObject);
            // The random button fills in a three-character name.
            Assert.Equal(3, input.value.Length);

            // A name with "!" is rejected at once and confirm stays disabled.
            input.value = "ab!c";
            Assert.Equal(StringUtil.NAME_ERROR, error.text);
            Assert.False(confirm.isEnabled);

            // Nine letters are cut to eight, so the dialog caps input at 8 characters.
            input.value = "Commander";
            Assert.Equal("Commande", input.value);
            Assert.True(confirm.isEnabled);
            // The toggles act as a group: selecting Toggle1 clears Toggle0, and headtype 1 is what
            // gets sent.
            Click(dialog.transform.Find("Toggle1").gameObject);
            Assert.False(dialog.transform.Find("Toggle0").GetComponent<UIToggle>().value);
            Click(confirm.gameObject);
            MsgChangeName change = Assert.Single(sent.FindAll(m => m is MsgChangeName)) as MsgChangeName;
            Assert.Equal("Commande", change.newname);
            Assert.Equal(1, change.headtype);
            // Unity's overloaded == reports a destroyed object as null, so Assert.True is used
            // here rather than Assert.Null.
            Run(1f);
            Assert.True(dialog == null);
        }

        [Fact]
        public void GuideStepLiftsItsTipsOntoTheGuideAndTheGarageClickPutsEachBack()
        {
            // Tip0 already sits under the guide root while Tip1 starts on its own panel; the
            // private TipObject and TipStep fields are set so the logic reacts to the garage step.
            Transform guide = NewPlayerGuideManager.instance.ParentTrans;
            GameObject panel = new GameObject("TipPanel");
            Transform already = new GameObject("Tip0").transform;
            already.parent = guide;
            Transform tip = new GameObject("Tip1").transform;
            tip.parent = panel.transform;
            NewPlayerGuideLoginc logic = panel.AddComponent<NewPlayerGuideLoginc>();
            Host.Scenes.Set(logic, "TipObject", new[] { already, tip });
            Host.Scenes.Set(logic, "TipStep", GuideCommon.TANK_GARAGE_MSG);

            Reply(new MsgPlayerGuideStep { step = GuideCommon.TANK_GARAGE_MSG });
            Assert.Same(guide, tip.parent);
            Click(Hub + "MainBorder/Offset/ButtonTanKeKu");
            // Each tip returns to the parent it had before the step: Tip0 stays with the guide and
            // Tip1 goes back to the panel.
            Assert.Same(guide, already.parent);
            Assert.Same(panel.transform, tip.parent);
        }

        [Fact]
        public void PaidRenameShowsTheServersRefusalsAndAcceptance()
        {
            // Marking the guide as done turns the head icon into a profile request for the
            // player's own id, 7. The 100 gold is more than the 10 the rename will ask for.
            LocalData.instance.SetBoolValue("New_Guide_Player", true);
            PlayerData.instance.playerInfo.goldnum = 100;
            Click(Info + "HeadIcon");
            Assert.Contains(sent, m => m is MsgRequestTopSummary && ((MsgRequestTopSummary)m).playerid == 7);
            Reply(new MsgResponseTopSummary { data = new PlayerSummary { playerid = 7, name = "tester", level = 3 } });
            Assert.Equal(ViewManager.RANK_PLAYERINFO, ViewManager.instance.ViewState);
            Reply(new MsgChangeNameNeedMoney { needgold = 10 });

            // Editing asks for confirmation in a message window first; its OK button opens the
            // nickname dialog.
            Click(Hub + "PlayerInfo/Offset/ButtonEditor");
            MessageWindow ask = UnityEngine.Object.FindObjectOfType<MessageWindow>();
            Click(ask.transform.Find("mButtonOk").gameObject);
            NameSelectControler dialog = UnityEngine.Object.FindObjectOfType<NameSelectControler>();
            UILabel error = dialog.transform.Find("ExceptInfo").GetComponent<UILabel>();

            // Ret 2 and ret 3 each show their own error and leave the stored name unchanged.
            Reply(new MsgChangeName { ret = 2, newname = "taken" });
            Assert.Equal(StringUtil.NAME_EXIST, error.text);
            Reply(new MsgChangeName { ret = 3, newname = "bad" });
            Assert.Equal(StringUtil.NAME_ERROR2, error.text);
            Assert.Equal("tester", PlayerData.instance.playerInfo.name);

            // Clearing first lets the check below see only what the accepted rename sends: the new
            // name is applied and the rename cost is asked for again.
            sent.Clear();
            Reply(new MsgChangeName { ret = 1, newname = "neo" });
            Assert.Equal("neo", PlayerData.instance.playerInfo.name);
            Assert.Contains(sent, m => m is MsgChangeNameNeedMoney);
        }

        [Fact]
        public void AGuideStepPastTheLastEndsTheGuideAndAsksForTheDailySignIn()
        {
            // Clearing keeps the check to what this one guide step sends.
            sent.Clear();
            // One step past the last ends the guide: it sets the local flag, asks for the daily
            // sign-in with action 1 and leaves no guide modal.
            Reply(new MsgPlayerGuideStep { step = GuideCommon.MAX_STEP + 1 });
            Assert.True(LocalData.instance.GetBoolValue("New_Guide_Player"));
            Assert.Contains(sent, m => m is MsgDailySign && ((MsgDailySign)m).action == 1);
            Assert.Null(GameObject.Find("UI Root/UIManager/Guide/mModal"));
        }
    }
}
