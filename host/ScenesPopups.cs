// The GameUI scene's popups (UICacheManager's windows), the server-wide notice, the hub's music, and the task/chat and
// settings panels, as the scene held them.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The windows UICacheManager queues (daily sign-in with the exchange code, energy, offline reward,
        /// mail: from their views, hidden until a server message opens one), the marquee's parent, the hub's music
        /// (an AudioClassifier of the music), and the UI camera made orthographic over the screen's pixels, as NGUI's is.</summary>
        public static void Popups(GameObject ui)
        {
            Camera camera = ui.transform.Find("Camera").GetComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = Screen.height * 0.5f;
            camera.nearClipPlane = -10f;
            camera.farClipPlane = 10f;
            Root("UICacheManager", root =>
            {
                UICacheManager cache = root.GetComponent<UICacheManager>();
                Set(cache, "mActivityPanel", PopupWindow(root, "DailySignDialog").GetComponent<ActivityPanelControl>());
                Set(cache, "mEnergyInCharge", PopupWindow(root, "EnergyDialog").GetComponent<EnergyInCharge>());
                Set(cache, "mOffLineReward", PopupWindow(root, "OffLineDialog").GetComponent<OffLineReward>());
                Set(cache, "mMailSystem", PopupWindow(root, "MailSystemDialog").GetComponent<MailSystemDialog>());
            }, typeof(UICacheManager));
            GameObject marquee = Child(ui, "Notice", typeof(UIWidget));
            OverallNoticeControl notice = Object.FindObjectOfType<OverallNoticeControl>();
            if (notice == null)
            {
                Root("OverallNoticeControl", root => Set(root.GetComponent<OverallNoticeControl>(), "Parent", marquee), typeof(OverallNoticeControl));
            }
            else
            {
                Set(notice, "Parent", marquee);
            }
            Root("Music", root => Set(root.GetComponent<AudioClassifier>(), "mType", AudioClassifier.AudioType.Music), typeof(AudioSource), typeof(AudioClassifier));
        }

        static GameObject PopupWindow(GameObject parent, string view)
        {
            return NGUITools.AddChild(parent, Resources.Load<GameObject>("CommonUI/" + view));
        }

        /// <summary>The left slide-out panel (main view only): the chat and task toggles slide it in; the task list
        /// (five rows, the reset countdown) and the chat (world and legion tabs, a list of ChatItem views, an input
        /// that sends on submit or with the send button).</summary>
        public static GameObject TaskBorder(GameObject parent)
        {
            return Panel(parent, "TaskBorder", panel =>
            {
                TaskBorderLogicControl border = panel.GetComponent<TaskBorderLogicControl>();
                GameObject offset = Child(panel, "Offset", typeof(UIWidget), typeof(OffsetFadeWindow));
                foreach (string name in new[] { "ChatToggle", "TaskToggle", "ChatTab", "TaskTab" })
                {
                    UIToggle toggle = Child(offset, name, typeof(UISprite), typeof(UIToggle), typeof(BoxCollider)).GetComponent<UIToggle>();
                    if (name.EndsWith("Toggle"))
                    {
                        EventDelegate.Add(toggle.onChange, border.OnToggle);
                    }
                }
                Child(offset, "Arrow", typeof(UISprite));
                GameObject tasks = Child(offset, "TaskPanel", typeof(UIWidget), typeof(TaskPanelLogicControl));
                Child(tasks, "TaskTable", typeof(UITable));
                Child(tasks, "TimeLeft", typeof(UILabel));
                for (int i = 0; i < 5; i++)
                {
                    TaskItem item = Child(tasks, "TaskTable/TaskItemList[" + i + "]", typeof(UIWidget), typeof(TaskItem)).GetComponent<TaskItem>();
                    Button(item.gameObject, "AwardButton", item.OnRequestReward, typeof(UISprite));
                    Parts(item.gameObject, typeof(TaskItem));
                }
                GameObject chat = Child(offset, "ChatPanel", typeof(UIWidget), typeof(ChatPanelLogicControl));
                ChatPanelLogicControl chatPanel = chat.GetComponent<ChatPanelLogicControl>();
                Child(chat, "TextList/Label", typeof(UILabel));
                Child(chat, "TextList", typeof(UITextList));
                Child(chat, "ScrollBar", typeof(UIScrollBar));
                EventDelegate.Add(Child(chat, "TextInput", typeof(UIInput), typeof(BoxCollider)).GetComponent<UIInput>().onSubmit, chatPanel.OnSubmit);
                Child(chat, "TextInput/Label", typeof(UILabel));
                Button(chat, "ButtonSend", chatPanel.OnSubmit, typeof(UISprite));
                Set(chatPanel, "Parent", Child(chat, "TableUpdate", typeof(UITable)).transform);
                foreach (string name in new[] { "ToggleGlobal", "ToggleLegion" })
                {
                    UIToggle toggle = Child(chat, name, typeof(UISprite), typeof(UIToggle), typeof(BoxCollider)).GetComponent<UIToggle>();
                    toggle.group = 41;
                    toggle.startsActive = name == "ToggleGlobal";
                }
                Child(chat, "LegionJion", typeof(UISprite), typeof(BoxCollider));
                chat.SetActive(false);
                Set(border, "mTaskLogicCtr", tasks.GetComponent<TaskPanelLogicControl>());
                Set(border, "mChatLogicCtr", chatPanel);
            }, typeof(TaskBorderLogicControl));
        }

        /// <summary>The settings: music and sound sliders and mute toggles (kept in PlayerPrefs) and the button that
        /// opens the battle HUD editor (its view CommonUI/BattleUISetup).</summary>
        public static GameObject SettingBorder(GameObject parent)
        {
            return Panel(parent, "SettingBorder", panel =>
            {
                SettingBorderLogicControl setting = panel.GetComponent<SettingBorderLogicControl>();
                GameObject offset = Child(panel, "Offset", typeof(UIWidget));
                EventDelegate.Add(Child(offset, "SliderMusic", typeof(UIWidget), typeof(UISlider), typeof(BoxCollider)).GetComponent<UISlider>().onChange, setting.OnCkickSliderMusicAction);
                EventDelegate.Add(Child(offset, "SliderSound", typeof(UIWidget), typeof(UISlider), typeof(BoxCollider)).GetComponent<UISlider>().onChange, setting.OnCkickSlderSoundAction);
                EventDelegate.Add(Child(offset, "ToggleMusic", typeof(UISprite), typeof(UIToggle), typeof(BoxCollider)).GetComponent<UIToggle>().onChange, setting.OnCkickToggleMusicAction);
                EventDelegate.Add(Child(offset, "ToggleSound", typeof(UISprite), typeof(UIToggle), typeof(BoxCollider)).GetComponent<UIToggle>().onChange, setting.OnCkickToggleSoundAction);
                Button(offset, "ButtonBattleUI", setting.OnCkickSetbattle, typeof(UISprite));
                Set(setting, "prefabUISetup", Resources.Load<GameObject>("CommonUI/BattleUISetup"));
            }, typeof(SettingBorderLogicControl));
        }
    }
}
