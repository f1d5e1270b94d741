// The scenes' root objects, as the Unity scenes held them: each builder makes the roots and puts on them the
// components the scripts expect; what lies under them comes from prefab views and blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using game_common.net_msg;

namespace Host
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene(GameUtil.SCENE_LOGIN, BuildLogin);
            Engine.RegisterScene(GameUtil.SCENE_MAIN, BuildGameUI);
            RegisterBattles();
        }

        /// <summary>A root object with its components, wired before they wake.</summary>
        public static GameObject Root(string name, params Type[] components)
        {
            return Root(name, null, components);
        }

        /// <summary>The same, with the links the scene made between the root's own components set first.</summary>
        public static GameObject Root(string name, Action<GameObject> link, params Type[] components)
        {
            GameObject root = new GameObject(name);
            root.SetActive(false);
            foreach (Type type in components)
            {
                root.AddComponent(type);
            }
            if (link != null)
            {
                link(root);
            }
            Engine.Wire(root);
            root.SetActive(true);
            return root;
        }

        /// <summary>Sets a serialized field, as the scene file did.</summary>
        public static void Set(Component component, string field, object value)
        {
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        }

        /// <summary>The NGUI root with its camera and the UI sounds' object, under which the scripts add their views.</summary>
        public static GameObject UIRoot()
        {
            GameObject root = Root("UI Root", typeof(UIRoot));
            root.layer = GameUtil.LAYER_UI;
            GameObject camera = new GameObject("Camera");
            camera.transform.parent = root.transform;
            camera.layer = GameUtil.LAYER_UI;
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
            Child(root, "UIAudio").tag = "UIAudio";
            return root;
        }

        /// <summary>A child object at PATH under parent (made as needed), with its components.</summary>
        public static GameObject Child(GameObject parent, string path, params Type[] components)
        {
            Transform t = parent.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(t, false);
                }
                t = next;
            }
            foreach (Type type in components)
            {
                t.gameObject.AddComponent(type);
            }
            return t.gameObject;
        }

        /// <summary>A button whose click runs the callback, as the scene's UIButton.onClick held it.</summary>
        public static GameObject Button(GameObject parent, string path, EventDelegate.Callback onClick, params Type[] components)
        {
            GameObject button = Child(parent, path, components);
            button.AddComponent<BoxCollider>();
            EventDelegate.Add(button.AddComponent<UIButton>().onClick, onClick);
            return button;
        }

        /// <summary>The login screen: the start and login controllers, the Enter panel (chosen area, Enter button;
        /// a click on the area opens the list) and the area list (group tabs and rows from their prefab views).</summary>
        public static void BuildLogin()
        {
            UIRoot();
            Root("LoginController", root =>
            {
                LoginController login = root.GetComponent<LoginController>();
                Set(root.GetComponent<StartController>(), "LoginRoot", login);
                login.mEnter = Child(root, "mEnter", typeof(UIWidget), typeof(EnterController)).GetComponent<EnterController>();
                Button(root, "mEnter/areaText", login.ShowAreaList, typeof(UILabel));
                Button(root, "mEnter/btnEnter", login.EnterGameHandler);
                login.mAreaList = Child(root, "mAreaList", typeof(UIWidget), typeof(AreaListController)).GetComponent<AreaListController>();
                login.mAreaList.AreaItemPfb = Resources.Load<GameObject>("Prefabs/Login/AreaItem");
                login.mAreaList.AreaGroupItemPfb = Resources.Load<GameObject>("Prefabs/Login/AreaGroupItem");
            }, typeof(StartController), typeof(LoginController), typeof(LoginAdapter));
        }

        /// <summary>The hub's scene: the UI root (camera tagged UICamera), the hub object with MainUILogicControl and its
        /// panels under MainUI (each a BaseUIControl whose "Offset" child shows and hides), the full-screen switch, the
        /// new-player guide and the red-dot tips.</summary>
        public static void BuildGameUI()
        {
            GameObject ui = UIRoot();
            ui.transform.Find("Camera").gameObject.tag = "UICamera";
            Popups(ui);
            if (!TIPLogicControl.isActive)
            {
                Root("TIPLogicControl", tip =>
                {
                    foreach (string name in new[] { "TaskTip", "TankTip", "PartTip", "CoatTip", "SignTip" })
                    {
                        Child(tip, name, typeof(UISprite)).SetActive(false);
                    }
                    Child(tip, "TaskTip/Num", typeof(UILabel));
                }, typeof(TIPLogicControl));
            }
            Root("UIManager", hub =>
            {
                hub.transform.SetParent(ui.transform, false);
                GameObject main = Child(hub, "MainUI");
                InfoBorder(main);
                MainBorder(main);
                SlicedBottom(main);
                TaskBorder(main);
                HubPanel(main, "AccoutBorder", false, typeof(AccoutBorderLogicControl));
                SettingBorder(main);
                HubPanel(main, "BattleBorder", true, typeof(BattleBorderLogicControl));
                ShopBorder(main);
                LegionBorder(main);
                RankBorder(main);
                PlayerInfo(main);
                ArsenalBorder(main);
                BagpackBorder(main);
                HubPanel(main, "MilitaryBorder", false, typeof(MilitaryBorderLogicControl));
                HubPanel(main, "HegemonyBorder", false, typeof(HegemonyBorderLogicControl));
                FullScreenControl full = Child(hub, "FullScreen", typeof(FullScreenControl)).GetComponent<FullScreenControl>();
                Set(full, "MainUI", main);
                Child(hub, "FullScreen/OutUI", typeof(UIWidget)).SetActive(false);
                Child(hub, "FullScreen/ButtonFull", typeof(UISprite), typeof(BoxCollider));
                Child(hub, "FullScreen/ButtonReturn", typeof(UISprite), typeof(BoxCollider)).SetActive(false);
                Child(hub, "Guide", typeof(NewPlayerGuideManager));
                Child(hub, "Guide/mModal", typeof(UISprite), typeof(BoxCollider)).SetActive(false);
            }, typeof(MainUILogicControl));
        }

        /// <summary>The info bar: its view (gold, coin, level, name, energy, return and full-screen buttons) comes from
        /// CommonUI/InfoDynamic under Offset.</summary>
        public static GameObject InfoBorder(GameObject parent)
        {
            return HubPanel(parent, "InfoBorder", false, typeof(InfoBorderLogicControl), typeof(InfoBorderEventControl));
        }

        /// <summary>The main screen's buttons (garage, coat, legion, armory, battle) and the rank ticker.</summary>
        public static GameObject MainBorder(GameObject parent)
        {
            GameObject panel = HubPanel(parent, "MainBorder", true, typeof(MainBorderLogicControl), typeof(MainBorderEventControl));
            MainBorderEventControl events = panel.GetComponent<MainBorderEventControl>();
            Button(panel, "Offset/ButtonTanKeKu", events.OnCkickButtonTanKeKuAction);
            Button(panel, "Offset/ButtonTuZhuang", events.OnCkickButtonTuZhaungAction);
            Button(panel, "Offset/ButtonTieHua", events.OnCkickButtonTieHuaAction);
            Button(panel, "Offset/ButtonBingGongChang", events.OnCkickButtonBingGongChangAction);
            Button(panel, "Offset/ButtonKaiZhan", events.OnCkickButtonKaiZhanAction);
            RankTicker(panel.transform.Find("Offset").gameObject);
            return panel;
        }

        /// <summary>The bottom bar: settings, daily sign-in, the 1945 event and the backpack.</summary>
        public static GameObject SlicedBottom(GameObject parent)
        {
            GameObject panel = HubPanel(parent, "SlicedBottom", true, typeof(SlicedBottomLogicControl));
            SlicedBottomLogicControl bottom = panel.GetComponent<SlicedBottomLogicControl>();
            Button(panel, "Offset/ButtonSetting", bottom.OnClickSettingAction);
            Button(panel, "Offset/ButtonRanking", bottom.OnCkickRankingAction);
            Button(panel, "Offset/ButtonActivity", bottom.OnCkickActivity1945Action);
            Button(panel, "Offset/ButtonBag", bottom.OnClickBagAction);
            return panel;
        }

        /// <summary>The player profile (view 15): name, score, stats, level, legion, three tank rows, the rename button.</summary>
        public static GameObject PlayerInfo(GameObject parent)
        {
            GameObject panel = Child(parent, "PlayerInfo");
            for (int i = 0; i < 3; i++)
            {
                GameObject row = Child(panel, "Offset/items[" + i + "]", typeof(PlayerInfoTankItem));
                Child(row, "tankName", typeof(UILabel));
                Child(row, "tankFightingValue", typeof(UILabel));
                Child(row, "tankIcon", typeof(UISprite));
                Child(row, "tankQualityIcon", typeof(UISprite));
            }
            Child(panel, "Offset/ButtonEditor", typeof(UISprite), typeof(BoxCollider));
            return HubPanel(parent, "PlayerInfo", false, typeof(PlayerInfoLogicController));
        }

        /// <summary>A hub panel: its controls on a child of parent, the "Offset" child they show and hide (sliding in
        /// with an OffsetFadeWindow when fade) and under Offset an object for each widget field they bind.</summary>
        public static GameObject HubPanel(GameObject parent, string name, bool fade, params Type[] components)
        {
            GameObject panel = Child(parent, name, components);
            GameObject offset = Child(panel, "Offset", typeof(UIWidget));
            OffsetFadeWindow window = fade ? offset.AddComponent<OffsetFadeWindow>() : null;
            foreach (Type type in components)
            {
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Type ft = f.FieldType;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false) || ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft))
                        {
                            continue;
                        }
                        if (window != null && ft == typeof(OffsetFadeWindow))
                        {
                            f.SetValue(panel.GetComponent(type), window);
                        }
                        else if (!ft.IsAbstract && offset.transform.Find(f.Name) == null)
                        {
                            Child(offset, f.Name, ft == typeof(GameObject) || ft == typeof(Transform) ? new Type[0] : new[] { ft });
                        }
                    }
                }
            }
            return panel;
        }
    }
}
