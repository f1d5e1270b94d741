// The scenes' root objects, as the Unity scenes held them: each builder makes the roots and puts on them the
// components the scripts expect; what lies under them comes from prefab views and blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using game_common.net_msg;

namespace Host
{
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene(GameUtil.SCENE_LOGIN, BuildLogin);
            Engine.RegisterScene(GameUtil.SCENE_MAIN, BuildGameUI);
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

        /// <summary>The NGUI root with its camera, under which the scripts add their views.</summary>
        public static GameObject UIRoot()
        {
            GameObject root = Root("UI Root", typeof(UIRoot));
            root.layer = GameUtil.LAYER_UI;
            GameObject camera = new GameObject("Camera");
            camera.transform.parent = root.transform;
            camera.layer = GameUtil.LAYER_UI;
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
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

        /// <summary>The hub's scene: for now the UI root and the signed-in player (name, id, level, gold, coin).</summary>
        public static void BuildGameUI()
        {
            GameObject ui = UIRoot();
            PlayerInfo player = PlayerData.instance.playerInfo;
            if (player != null)
            {
                Child(ui, "Player", typeof(UILabel)).GetComponent<UILabel>().text = string.Format("{0} id {1} level {2} gold {3} coin {4}",
                    player.name, player.playerid, player.level, player.goldnum, player.coinnum);
            }
        }
    }
}
