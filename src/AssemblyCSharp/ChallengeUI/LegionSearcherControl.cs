/*
 * Guild search panel. Reset clears the inputs and asks the server for recommended guilds,
 * OnSearchAction asks for guilds by name, and the responses arrive through Set. Set keeps the raw
 * list in mSearchItems and refills the grid with a filtered, name-sorted copy. Changing either
 * filter toggle, or a join response, re-runs Set on the stored list without sending a new request.
 */
using UnityEngine;

/*
搜索界面
 */
using game_common.net_msg;
public class LegionSearcherControl : MonoBehaviour
{
    const int MAX_VIEW_SIZE = 9;
    [SerializeField]
    CustomGrid Grid;
    [SerializeField]
    UIInput NameInput;
    [SerializeField]
    UIToggle ToggleNotFull;
    [SerializeField]
    UIToggle ToggleAutoRes;

    object[] mSearchItems;
    GameObject cacheGo = null;

    void Awake()
    {
        NameInput.onChange.Add(new EventDelegate(OnInputNameChanged));
    }

    void OnInputNameChanged()
    {
        string value = NameInput.value;
        
        // Trims the entered name to at most 8 characters; for example, a 10-character entry loses
        // its last two.
        while (value.Length > 8)
        {
            value = value.Substring(0, value.Length - 1);
        }
        NameInput.value = string.Empty + value;
        NameInput.label.color = Color.yellow;
    }

    public void OnResponseJoinGuild()
    {
        // Re-filters the stored list so each item's labels, including its join state, are rebuilt.
        Set(mSearchItems as GuildSummary[]);
    }

    GuildSummary[] FilterGuildSummary(bool notFull, bool auto)
    {
        BetterList<GuildSummary> Res = new BetterList<GuildSummary>();
        // A null list yields an empty array, so the grid is simply cleared.
        if (mSearchItems != null)
        {
            foreach (GuildSummary item in mSearchItems)
            {
                // With auto on, guilds that need manual verification (free_join 0) are dropped.
                if (auto && item.free_join == 0)
                    continue;

                int maxCounts = GuildConfig.ReadConfigItem((int)item.rank).MaxPlayerNum;
                // With notFull on, guilds at or above their rank's capacity are dropped; for
                // example, 20 members with capacity 20 is excluded.
                if (item.all_member >= maxCounts && notFull)
                    continue;

                Res.Add(item);
            }
            Res.Sort(OnSortGuildSummary);
        }
        return Res.ToArray();
    }

    int OnSortGuildSummary(GuildSummary item1, GuildSummary item2)
    {
        return item1.name.CompareTo(item2.name);
    }

    #region  public 接口
    public GameObject cacheGameObject
    {
        get
        {
            if (cacheGo == null)
            {
                cacheGo = gameObject;
            }
            return cacheGo;
        }
    }

    public void Set(GuildSummary[] guildSummary)
    {
        mSearchItems = guildSummary;
        GuildSummary[] results = FilterGuildSummary(ToggleNotFull.value, ToggleAutoRes.value);
        Grid.ClearItem();
        if (results != null)
        {
            foreach (GuildSummary item in results)
            {
                Grid.AddItem(item);
            }
        }
    }

    public void Reset()
    {
        // The toggles are cleared so the coming response is shown unfiltered.
        ToggleNotFull.value = false;
        ToggleAutoRes.value = false;
        NameInput.value = string.Empty;

        Dialog.ShowWaiting(string.Empty, 10f);
        OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestRecommandGuild());
    }

    public void OnSearchAction()
    {
        // The name is sent as typed, already trimmed to 8 characters by OnInputNameChanged.
        string inputValue = NameInput.value;
        Dialog.ShowWaiting(string.Empty, 10f);
        OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestSearchGuild
        {
            name = inputValue
        });
    }

    public void OnToggleNotFull()
    {
        Set(mSearchItems as GuildSummary[]);
    }

    public void OnToggleAutoResponse()
    {
        Set(mSearchItems as GuildSummary[]);
    }
    #endregion
}
