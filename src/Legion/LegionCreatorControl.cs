/*******************************************
 * 公会创建页面
 ***************************************/
using UnityEngine;
using System;
using System.Text.RegularExpressions;
#region 公会创建界面逻辑
/// <summary>
/// Drives the guild creation panel. Reset fills in the default level, its cost and the free icon
/// grid. The name input is checked on every change, the level button cycles through the configured
/// levels, and OnCreateAction sends the create request after confirmation.
/// </summary>
public class LegionCreatorControl : BaseUIControl
{
    [SerializeField]
    private CustomGrid Grid;
    [SerializeField]
    private UIInput NameInput;
    [SerializeField]
    private UIToggle ToggleState;
    [SerializeField]
    private UILabel Level;
    [SerializeField]
    private UIButton ButtonCreate;
    [SerializeField]
    private UIButton ButtonUpgrade;
    [SerializeField]
    private UnityEngine.GameObject ExceptInfo;
    [SerializeField]
    private UILableSprite  Cost;
    private GuildIconData[] mLegionIconItems;
    private GuildIconData mSelectIcon;

    private void Awake()
    {
        // Every edit of the name field goes through OnInputNameChanged, which both truncates the
        // text and enables or disables the create button.
        NameInput.onChange.Add(new EventDelegate(OnInputNameChanged));
    }

    /// <summary>
    /// 选择公会图标
    /// </summary>
    /// <param name="icon"></param>
    private void OnClickIconItem(LegionCreateIconItem icon)
    {
        // Clears the highlight on every grid cell first, so only the clicked cell ends up
        // highlighted when IsSelected is set at the end.
        GridItem[] items = Grid.CellList;
        foreach (var item in items)
        {
            (item as LegionCreateIconItem).IsSelected = false;
        }

        GuildIconData iconData = null;
        // Matches data entries by IconConfig.Type rather than by reference. If several entries
        // share a type, the last one wins as mSelectIcon.
        foreach (var item in mLegionIconItems)
        {
            if (icon.IconData.IconConfig.Type == item.IconConfig.Type)
            {
                item.IsSelect = true;
                iconData = item;                               
            }
            else
            {
                item.IsSelect = false;
            }   
        }

        // When nothing matches, the previous selection is kept, so OnCreateAction still sends a
        // flag value.
        if (iconData != null)
        {
            mSelectIcon = iconData;
        }

        icon.IsSelected = true;
    }

    private GameObject cacheGo;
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
    /// <summary>
    /// 改变帮会名称回调
    /// </summary>
    private void OnInputNameChanged()
    {
        string NameStr = NameInput.value;

        // Drops the last character until at most 8 remain, so a 10-character paste keeps only its
        // first 8.
        for (; NameStr.Length > 8;NameStr = NameStr.Substring(0, NameStr.Length - 1))
        {
                                
        };

        NameInput.value = string.Empty + NameStr;
        
        if (!string.IsNullOrEmpty(NameStr) && IsValid(NameStr))
        {
            NGUITools.SetActive(ExceptInfo, false);
            ButtonCreate.isEnabled = true;
        }
        else 
        {
            NGUITools.SetActive(ExceptInfo, true);
            ButtonCreate.isEnabled = false;
        }

    }

    private bool IsValid(string input)
    {
        // The anchored pattern removes a leading run of 2 to 8 allowed characters (\w covers
        // letters, digits and underscore), and the input counts as valid only if nothing is left.
        // "ab" becomes empty and is valid. "a" does not match and stays, so it is invalid. "ab!"
        // leaves "!", so it is invalid.
        Regex reg = new Regex(@"^[\u4e00-\u9fa5a\w]{2,8}");

        string validStr = reg.Replace(input, string.Empty);

        return validStr.Length == 0;
    }
    /// <summary>
    /// 创建公会
    /// </summary>
    public void OnCreateAction()
    {
        string sName = NameInput.value;
        if (string.IsNullOrEmpty(sName))
        {
            NGUITools.SetActive(ExceptInfo, true);
            ButtonCreate.isEnabled = false;
            return;
        }

        // The level shown in the Level label decides both the stored rank and the gold cost. It
        // defaults to 1 when the label is empty.
        uint iLevel = 1;
        if (!string.IsNullOrEmpty(Level.text))
        {
            iLevel = uint.Parse(Level.text);
        }

        // The toggle is inverted into free_join: toggle on sends 0 and toggle off sends 1.
        int iFree = ToggleState.value ? 0 : 1;
        GuildConfig config = GuildConfig.ReadConfigItem((int)iLevel);
        int iCost = config.Gold;
        // mSelectIcon is only set by InitGuildIcons through OnClickIconItem, so Reset must have
        // run before this action is used.
        uint iconType = (uint)mSelectIcon.IconConfig.Type;
        Dialog.ShowMessage(string.Format(StringUtil.LEGION_CREATE,iCost,iLevel), StringUtil.TITLE, (state) =>
            {
                // The request is sent only on OK and only if the player holds at least iCost gold.
                // Otherwise the dialog closes with nothing sent.
                if (state == DialogState.Ok && PlayerData.instance.IsEnoughGold(iCost))
                {              
                    var data = new game_common.net_msg.GuildData()
                    { 
                        name = sName, 
                        rank = iLevel, 
                        free_join = (uint)iFree, 
                        flag = iconType
                                                
                    };

                    Dialog.ShowWaiting(string.Empty, 10);
                    OzNet.Client.OzTcpClient.instance.SendMsg(new game_common.net_msg.MsgRequestCreateGuild() { guild = data });                    
                }
            }, "确定", "取消");
    }

    /// <summary>
    /// 升级帮会
    /// </summary>
    public void OnUpgradeAction()
    {
        uint level = 1;
        //帮会等级索引 最大值
        int SIZE = GuildConfig.Size;
        if (!string.IsNullOrEmpty(Level.text))
        {
            level = uint.Parse(Level.text);
        }

        // Cycles through levels and wraps past GuildConfig.Size. With Size 5, a label showing 5
        // becomes 6 and then wraps back to 1.
        level++;

        if (level > SIZE)
        {
            level = 1;
        }

        GuildConfig config = GuildConfig.ReadConfigItem((int)level);
        int Cost1 = config.Gold;
        Level.text = level.ToString();
        Cost.text = Cost1.ToString();

        //等级升级文本框
        Dialog.Alert(string.Format(StringUtil.LEGION_CREATE_TIP, level, Cost1));
    }
    /// <summary>
    /// 重置 默认界面值
    /// </summary>
    public void Reset()
    {
        uint level = 1;
        Level.text = level.ToString();
        GuildConfig config = GuildConfig.ReadConfigItem((int)level);
        int Cost1 = config.Gold;
        Cost.text = Cost1.ToString(); ;
        NameInput.value = string.Empty;
       
        InitGuildIcons();
    }

    /// <summary>
    /// Icon config ids are read 1-based, from 1 to Size, and only icons whose Gold is 0 are offered
    /// at creation.
    /// </summary>
    private void InitGuildIcons()
    {
        int size = GuildIconConfig.Size;
        BetterList<GuildIconData> list = new BetterList<GuildIconData>();
        for (int i = 0; i < size; i++)
		{
            var config = GuildIconConfig.ReadConfigItem(i+1);
            if (config.Gold == 0)
            {
			    list.Add(new GuildIconData(){IconConfig = config,});
            }
        }

        // At least one free icon must exist, because the first entry is preselected here and its
        // cell is clicked below.
        list[0].IsSelect = true;
        mLegionIconItems = list.ToArray();
        Grid.ClearItem();

        foreach (var item in mLegionIconItems)
        {
            Grid.AddItem(item);
        }

        GridItem[] items = Grid.CellList;
        // Click callbacks are attached after all AddItem calls, so every cell built for this list
        // gets one.
        foreach (LegionCreateIconItem item in items)
        {
            item.SetClickCallback(OnClickIconItem);
        }

        // Selecting the first cell through the click handler also sets mSelectIcon, which
        // OnCreateAction needs.
        OnClickIconItem(items[0] as LegionCreateIconItem);
    }


}
#endregion

/// <summary>
/// 军团创建页面 ICon数据
/// </summary>
public class GuildIconData
{
    /// <summary>
    /// 军团配置
    /// </summary>
    public GuildIconConfig IconConfig;
    /// <summary>
    /// 是否被选中
    /// </summary>
    public bool IsSelect;
}
