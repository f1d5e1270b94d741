// The GameUI scene's shop, backpack and rank panels and the main screen's rank ticker, as the scene held them.
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>A panel under parent with its components, its children made by build and its fields wired
        /// before it wakes.</summary>
        static GameObject Panel(GameObject parent, string name, Action<GameObject> build, params Type[] components)
        {
            GameObject panel = new GameObject(name);
            panel.SetActive(false);
            panel.transform.SetParent(parent.transform, false);
            foreach (Type type in components)
            {
                panel.AddComponent(type);
            }
            build(panel);
            Engine.Wire(panel);
            panel.SetActive(true);
            return panel;
        }

        /// <summary>Under item an object for each widget field its component binds (rows and templates share field
        /// names, so each binds its own).</summary>
        static GameObject Parts(GameObject item, Type type)
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsDefined(typeof(SerializeField), false) && item.transform.Find(f.Name) == null)
                {
                    Child(item, f.Name, f.FieldType == typeof(GameObject) ? new Type[0] : new[] { f.FieldType });
                }
            }
            return item;
        }

        /// <summary>The shop: coin and gold tabs (the gold tab disabled, as the scene had it), six rows each.</summary>
        public static GameObject ShopBorder(GameObject parent)
        {
            return Panel(parent, "ShopBorder", panel =>
            {
                ShopBorderLogicControl shop = panel.GetComponent<ShopBorderLogicControl>();
                GameObject offset = Child(panel, "Offset", typeof(UIWidget));
                foreach (string tab in new[] { "ToggleCoin", "ToggleGold" })
                {
                    UIToggle toggle = Child(offset, tab, typeof(UIToggle), typeof(UIButton), typeof(BoxCollider)).GetComponent<UIToggle>();
                    toggle.group = 1;
                    toggle.startsActive = tab == "ToggleCoin";
                    EventDelegate.Add(toggle.onChange, shop.OnTabChanged);
                }
                foreach (string rows in new[] { "CoinItems", "GoldItems" })
                {
                    for (int i = 0; i < 6; i++)
                    {
                        ShopItem item = Child(offset, rows + "[" + i + "]", typeof(ShopItem)).GetComponent<ShopItem>();
                        Button(item.gameObject, "RewardButton", item.GetReward);
                        Parts(item.gameObject, typeof(ShopItem));
                    }
                }
            }, typeof(ShopBorderLogicControl));
        }

        /// <summary>The backpack: its 20-slot view comes from CommonUI/BagpackDynamic when it first opens.</summary>
        public static GameObject BagpackBorder(GameObject parent)
        {
            return Panel(parent, "BagpackBorder", panel => Child(panel, "Offset", typeof(UIWidget)), typeof(BagpackBorderLogicControl));
        }

        /// <summary>The ranks: player and legion tabs, each a list (CustomGrid of a row template) and my own row.</summary>
        public static GameObject RankBorder(GameObject parent)
        {
            return Panel(parent, "RankBorder", panel =>
            {
                RankLogicController rank = panel.GetComponent<RankLogicController>();
                GameObject offset = Child(panel, "Offset", typeof(UIWidget));
                Button(offset, "TabPlayer", rank.ShowPlayerRank);
                Button(offset, "TabGuild", rank.ShowGuildRank);
                GameObject players = Child(offset, "PlayerRank", typeof(PlayerTopList));
                Child(players, "mGrid", typeof(CustomGrid));
                Parts(Child(players, "mGrid/Item", typeof(PlayerRankItem), typeof(BoxCollider)), typeof(PlayerRankItem));
                PlayerMyRankItem mine = Parts(Child(players, "myItem", typeof(PlayerMyRankItem)), typeof(PlayerMyRankItem)).GetComponent<PlayerMyRankItem>();
                Button(players, "myItem", mine.OnClickMyRankItem);
                GameObject guilds = Child(offset, "GuildRank", typeof(GuildTopList));
                Child(guilds, "mGrid", typeof(CustomGrid));
                Parts(Child(guilds, "mGrid/Item", typeof(GuildRankItem)), typeof(GuildRankItem));
                Child(guilds, "mMyGuid", typeof(GuildMyRankItem));
                Child(guilds, "mMyGuid/JoinGuildObj", typeof(UILabel)).GetComponent<UILabel>().text = StringUtil.LEGION_EMPTY;
                foreach (string label in new[] { "guildNameText", "guildMemberCountText", "scoreText", "leaderName", "rankText" })
                {
                    Child(guilds, "mMyGuid/GuildInfoObj/" + label, typeof(UILabel));
                }
                Child(guilds, "mMyGuid/GuildInfoObj/leaderLevelIcon", typeof(UISprite));
                Child(guilds, "mMyGuid/GuildInfoObj/rankSprite", typeof(UISprite));
                guilds.SetActive(false);
            }, typeof(RankLogicController));
        }

        /// <summary>The main screen's rank ticker: the top three players and legions, each panel with its tween.</summary>
        public static GameObject RankTicker(GameObject parent)
        {
            return Panel(parent, "RankControl", panel =>
            {
                RankControl ticker = panel.GetComponent<RankControl>();
                foreach (string side in new[] { "Person", "Legion" })
                {
                    GameObject board = Child(panel, side + "Panel", typeof(UIWidget), typeof(BoxCollider), typeof(TweenPosition));
                    board.GetComponent<TweenPosition>().enabled = false;
                    Set(ticker, side + "Tween", board.GetComponent<TweenPosition>());
                    for (int i = 0; i < 3; i++)
                    {
                        Child(board, (side == "Person" ? "playerRankLabel" : "guildRankLabel") + "[" + i + "]", typeof(UILabel));
                    }
                }
            }, typeof(RankControl));
        }
    }
}
