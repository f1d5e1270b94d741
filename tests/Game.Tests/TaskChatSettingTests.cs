/*
 * Tests quests, chat and server notices, the sound and music settings, and the battle HUD layout
 * editor, all driven through the hub UI. The base scene's player has 1500 coin and 20 energy.
 * Server messages arrive through Push, which forwards to Reply, or directly through
 * OzTcpClient.instance.FireMsg. Outgoing messages are checked in `sent`, usually taking the latest
 * of a type with FindLast. Saved settings are checked in PlayerPrefs with a default that the
 * expected value can't match, so a key that was never written fails the check.
 */
using System;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Tasks, chat and notices, settings and the battle HUD editor in the GameUI scene as the host builds it.
    public class TaskChatSettingTests : HubScene
    {
        const string Border = Hub + "TaskBorder/Offset/";
        const string Setting = Hub + "SettingBorder/Offset/";

        public TaskChatSettingTests()
            : base("task-chat-tests", new PlayerInfo { playerid = 7, name = "tester", level = 3, goldnum = 30, coinnum = 1500, energy = 20 })
        {
        }

        void Push(Msg msg)
        {
            Reply(msg);
        }

        /// <summary>
        /// The time doubles as the chat row's name, ChatItem_&lt;time&gt;, which the chat tests use
        /// to find rows.
        /// </summary>
        static MsgChat Chat(uint time, string text)
        {
            return new MsgChat { playerid = 9, playername = "rival", level = 3, time = time, chatdata = text };
        }

        [Fact]
        public void TaskPanelListsThePushedQuestsCountsDownToTheResetAndClaimsAReward()
        {
            // Opening the task tab sends a quest info request before any quests are shown.
            Click(Border + "TaskToggle");
            Assert.Contains(sent, m => m is MsgUpdateQuestInfo);
            // The reset time is 03:30 today in local time, as Unix seconds; the countdown label is
            // expected to read "1时30分".
            MsgUpdateQuestInfo quests = new MsgUpdateQuestInfo { time = (uint)new DateTimeOffset(DateTime.Today.AddHours(3.5)).ToUnixTimeSeconds() };
            // Quest 1 is complete (3 of 3, state 1) and pays 100 of reward type 3. Quest 2 is at 1
            // of 2 with no state, so its row shows progress "1/2" and no award button.
            quests.questdata.Add(new QuestData { type = 1, aimtime = 3, curtime = 3, state = 1, reward = 100, rewardtype = 3 });
            quests.questdata.Add(new QuestData { type = 2, aimtime = 2, curtime = 1, reward = 50, rewardtype = 2 });
            Push(quests);
            string rows = Border + "TaskPanel/TaskTable/";
            Assert.Equal("Fight 3 battles", Text(rows + "TaskItemList[0]/AwardText"));
            Assert.Equal("1/2", Text(rows + "TaskItemList[1]/AwardProgressText"));
            Assert.Null(GameObject.Find(rows + "TaskItemList[1]/AwardButton"));
            Assert.Null(GameObject.Find(rows + "TaskItemList[2]"));
            Assert.Equal("1时30分", Text(Border + "TaskPanel/TimeLeft"));

            Click(rows + "TaskItemList[0]/AwardButton");
            // The reward request carries the quest's type, here 1.
            Assert.Equal(1, ((MsgGetQuestReward)sent.FindLast(m => m is MsgGetQuestReward)).type);
            Push(new MsgGetQuestReward { type = 1 });
            // The same message is fired again with quest 1 at state 2. The award window is then
            // polled for up to 40 steps of 0.05 s (2 s); if it never appears, `award` stays null
            // and the last line throws.
            quests.questdata[0].state = 2;
            OzTcpClient.instance.FireMsg(quests);
            GameObject award = null;
            for (int i = 0; i < 40 && award == null; i++)
            {
                Engine.Step(0.05f);
                award = GameObject.Find("CommonAward(Clone)/PlayAnimation/AnimatorObjec");
            }
            Assert.Equal("+100", award.transform.Find("ItemNum").GetComponent<UILabel>().text);
        }

        [Fact]
        public void TypedChatGoesToTheServerAndPushedChatAndNoticesShow()
        {
            Click(Border + "ChatToggle");
            // Typing sends a MsgChat of type 0 with the player's own id 7, and the input is
            // emptied.
            UICamera.Type(GameObject.Find(Border + "ChatPanel/TextInput"), "hello all");
            MsgChat mine = (MsgChat)sent.FindLast(m => m is MsgChat);
            Assert.True(mine.chatdata == "hello all" && mine.chattype == 0 && mine.playerid == 7);
            Assert.Equal("", GameObject.Find(Border + "ChatPanel/TextInput").GetComponent<UIInput>().value);

            Push(Chat(1000, "hi"));
            string item = Border + "ChatPanel/TableUpdate/ChatItem_1000/Border/";
            Assert.Equal("rival  Lv3", Text(item + "Name"));
            // The sender shows as name, two spaces and level. The text is wrapped in a [D9D7C8]
            // color tag closed by [-].
            Assert.Equal("[D9D7C8]hi[-]", Text(item + "Content"));

            BattleTests.DropStaleListeners();
            Push(new MsgNotice { notice = "Server restarts at noon" });
            Push(new MsgNotice { notice = "Double coins today" });
            // Only the first notice shows at once. After 10 s the second replaces it, and 11 s
            // later the notice window is gone.
            Assert.Equal("Server restarts at noon", Text("UI Root/Notice/NoticeOverall(Clone)/PositionTween/Content"));
            Run(10f);
            Assert.Equal("Double coins today", Text("UI Root/Notice/NoticeOverall(Clone)/PositionTween/Content"));
            Run(11f);
            Assert.Null(GameObject.Find("UI Root/Notice/NoticeOverall(Clone)"));
        }

        [Fact]
        public void ChatIsCutAtFiftyCharactersAndLosesItsSymbols()
        {
            Click(Border + "ChatToggle");
            GameObject input = GameObject.Find(Border + "ChatPanel/TextInput");
            // Setting 60 characters leaves 50, so the input caps the value itself.
            input.GetComponent<UIInput>().value = new string('a', 60);
            Assert.Equal(50, input.GetComponent<UIInput>().value.Length);
            // Color tags are removed from the typed text before it is sent: "[ff0000]red[-] alert"
            // goes out as "red alert".
            UICamera.Type(input, "[ff0000]red[-] alert");
            Assert.Equal("red alert", ((MsgChat)sent.FindLast(m => m is MsgChat)).chatdata);

            Push(Chat(1001, "[ff0000]x"));
            // An incoming tag is not applied: its bracket is shown as [[] inside the usual color
            // wrapper.
            Assert.Equal("[D9D7C8][[]ff0000]x[-]", Text(Border + "ChatPanel/TableUpdate/ChatItem_1001/Border/Content"));
        }

        [Fact]
        public void ChatKeepsTheLastFiftyMessages()
        {
            Click(Border + "ChatToggle");
            // 55 chats with times 2000 to 2054 are fired straight at the client. The first five
            // (m0 to m4) are dropped from both the cache and the table.
            for (uint i = 0; i < 55; i++)
            {
                OzTcpClient.instance.FireMsg(Chat(2000 + i, "m" + i));
            }
            Run(0.6f);
            BetterList<MsgChat> cache = ChatManager.instance.GetCacheChatList();
            Assert.Equal(50, cache.size);
            Assert.Equal("m5", cache[0].chatdata);
            Transform table = GameObject.Find(Border + "ChatPanel/TableUpdate").transform;
            Assert.Equal(50, table.childCount);
            Assert.Null(table.Find("ChatItem_2004"));
            Assert.NotNull(table.Find("ChatItem_2054"));
        }

        [Fact]
        public void AVolumeOfZeroMutesAndALaterVolumeUnmutesAndBothAreKept()
        {
            Click("UI Root/UIManager/MainUI/SlicedBottom/Offset/ButtonSetting");
            Assert.True(AudioManager.instance.Sound);
            GameObject slider = GameObject.Find(Setting + "SliderSound");
            // A -200 drag takes the slider to zero. The sound turns off, the mute toggle turns on,
            // and 0 is saved; the 1f default means a missing key would fail the check.
            UICamera.Drag(slider, new Vector2(-200, 0));
            Assert.False(AudioManager.instance.Sound);
            Assert.True(GameObject.Find(Setting + "ToggleSound").GetComponent<UIToggle>().value);
            Assert.Equal(0f, PlayerPrefs.GetFloat(AudioClassifier.SOUND_KEY, 1f));

            // Raising the slider again turns the sound back on and clears the toggle. The 0f
            // default means only a stored positive value passes.
            UICamera.Drag(slider, new Vector2(50, 0));
            Assert.True(AudioManager.instance.Sound);
            Assert.False(GameObject.Find(Setting + "ToggleSound").GetComponent<UIToggle>().value);
            Assert.True(PlayerPrefs.GetFloat(AudioClassifier.SOUND_KEY, 0f) > 0f);

            // The music slider at zero sets the Music object's AudioSource volume to 0 and saves
            // 0.
            UICamera.Drag(GameObject.Find(Setting + "SliderMusic"), new Vector2(-200, 0));
            Assert.Equal(0f, GameObject.Find("Music").GetComponent<AudioSource>().volume);
            Assert.Equal(0f, PlayerPrefs.GetFloat(AudioClassifier.MUSIC_KEY, 1f));
        }

        [Fact]
        public void HudItemsDraggedInAnyOrderMoveAloneStayInTheirAreasAndKeepTheirPlaces()
        {
            Click("UI Root/UIManager/MainUI/SlicedBottom/Offset/ButtonSetting");
            Click(Setting + "ButtonBattleUI");
            BattleUISetupController editor = UnityEngine.Object.FindObjectOfType<BattleUISetupController>();
            Transform stick = editor.transform.Find("Joystick"), fire = editor.transform.Find("Fire"), map = editor.transform.Find("MiniMap");
            Vector3 stickPlace = stick.localPosition, firePlace = fire.localPosition;
            Camera camera = UICamera.currentCamera;
            // Fire is dragged to (300, 5000), far off screen. It ends with its centre at the
            // middle of the screen, not at the pointer.
            OzTouchInput.FeedDown(camera.WorldToScreenPoint(fire.position));
            OzTouchInput.FeedMove(new Vector2(300, 5000));
            OzTouchInput.FeedUp(new Vector2(300, 5000));
            Vector3 screen = camera.WorldToScreenPoint(fire.position);
            Assert.Equal(new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), new Vector2(screen.x, screen.y));
            Vector2 mapScreen = camera.WorldToScreenPoint(map.position);
            // The minimap moves by exactly the drag, (-100, 50), in screen space, and the joystick
            // is never touched.
            OzTouchInput.FeedDown(mapScreen);
            OzTouchInput.FeedMove(mapScreen + new Vector2(-100, 50));
            OzTouchInput.FeedUp(mapScreen + new Vector2(-100, 50));
            Assert.Equal(mapScreen + new Vector2(-100, 50), (Vector2)camera.WorldToScreenPoint(map.position));
            Vector3 firePos = fire.localPosition, mapPos = map.localPosition;

            UICamera.Click(editor.transform.Find("ButtonSubmit").gameObject);
            Run(1f);
            Assert.Null(GameObject.Find("BattleUISetup(Clone)"));
            // Submit saves each item's local x and y under <name>_pos_x/_pos_y. The untouched
            // joystick keeps its starting place, and the 1f defaults make a missing key fail.
            Assert.Equal(new[] { firePos.x, firePos.y, mapPos.x, mapPos.y, stickPlace.x, stickPlace.y }, new[] {
                PlayerPrefs.GetFloat("Fire_pos_x", 1f), PlayerPrefs.GetFloat("Fire_pos_y", 1f), PlayerPrefs.GetFloat("MiniMap_pos_x", 1f),
                PlayerPrefs.GetFloat("MiniMap_pos_y", 1f), PlayerPrefs.GetFloat("Joystick_pos_x", 1f), PlayerPrefs.GetFloat("Joystick_pos_y", 1f) });
            Assert.Equal(ViewManager.MAIN_VIEW, ViewManager.instance.ViewState);
            Click("UI Root/UIManager/MainUI/SlicedBottom/Offset/ButtonSetting");
            Click(Setting + "ButtonBattleUI");
            // Reopening the editor loads the saved places. Reset then puts Fire back where it
            // started before the drag.
            editor = UnityEngine.Object.FindObjectOfType<BattleUISetupController>();
            Assert.Equal(firePos, editor.transform.Find("Fire").localPosition);
            Assert.Equal(mapPos, editor.transform.Find("MiniMap").localPosition);
            UICamera.Click(editor.transform.Find("ButtonReset").gameObject);
            Assert.Equal(firePlace, editor.transform.Find("Fire").localPosition);
        }
    }
}
