/*
 * Drives a name and head-type picker. Two toggles choose head type 0 or 1, a button fills the
 * input with a name built from NameSelector, typed text is trimmed to 8 characters and validated,
 * and confirm sends MsgChangeName to the server. Awake wires every UI event, and Start initialises
 * NameSelector before UpdateControl generates the first name from it. UpdateControl is also called
 * from outside to show a server message and refill the input.
 */
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using System;
using UnityEngine;

public class NameSelectControler : MonoBehaviour
{

    [SerializeField] UIToggle Toggle0;
    [SerializeField] UIToggle Toggle1;
    [SerializeField] UIInput NameInput;
    [SerializeField] UIButton NameRand;
    [SerializeField] UIButton Comform;
    [SerializeField] UILabel ExceptInfo;

    /// <summary>
    /// Head type sent with the name: 0 or 1, set only by OnSelectHeadChange from Toggle0.
    /// </summary>
    int iHeadType;

    void Awake()
    {
        Toggle0.onChange.Add(new EventDelegate(OnSelectHeadChange));
        Toggle1.onChange.Add(new EventDelegate(OnSelectHeadChange));
        NameRand.onClick.Add(new EventDelegate(() => OnRequestRandomName()));
        Comform.onClick.Add(new EventDelegate(OnRequestComfirm));
        NameInput.onChange.Add(new EventDelegate(OnInputNameChanged));
    }

    void Start()
    {
        NameSelector.instance.OnInit();
        UpdateControl();
    }

    public void UpdateControl(string message = "")
    {
        ExceptInfo.text = message;
        PlayerInfo mPlayerInfo = PlayerData.instance.playerInfo;
    
        if (mPlayerInfo != null)
        {
            if (mPlayerInfo.headtype == 0)
            {
                Toggle0.value = true;
                Toggle1.value = false;
            }
            else
            {
                Toggle0.value = false;
                Toggle1.value = true;
            }
 
            //有账号名，请求账号名
            if (mPlayerInfo.name != PlayerData.instance.accountName)
            {
                OnRequestRandomName(mPlayerInfo.name);
            }
            else//无账号名，请求服务器名
            {
                OnRequestRandomName();
            }
        }
        else
        {
            OnRequestRandomName();
        }
    }

    void OnSelectHeadChange()
    {
        if (Toggle0.value)
        {
            iHeadType = 0;
        }
        else
        {
            iHeadType = 1;
        }
    }

    void OnRequestRandomName(string name = "")
    {
        if (string.IsNullOrEmpty(name))
        {
            // Head type picks the pattern: type 0 joins First+Middle+Middle, and type 1 joins
            // First+Last+Last.
            if (iHeadType == 0)
            {
                NameInput.value = NameSelector.instance.Get("First") + NameSelector.instance.Get("Middle") + NameSelector.instance.Get("Middle");
            }
            else
            {
                NameInput.value = NameSelector.instance.Get("First") + NameSelector.instance.Get("Last") + NameSelector.instance.Get("Last");
            }
        }
        else
        {
            NameInput.value = name;
        }
        NameInput.label.color = Color.yellow;
    }

    void OnRequestComfirm()
    {
        string custom_name = NameInput.value;

        if (!string.IsNullOrEmpty(custom_name))
        {
            // Symbols are stripped before sending. The reply is handled by
            // PlayerInfoLogicController.OnResponseChangeName, which calls UpdateControl with an
            // error for result codes 2 and 3.
            game_common.net_msg.MsgChangeName msg = new game_common.net_msg.MsgChangeName()
            {
                newname = NGUIText.StripSymbols(custom_name),
                headtype = this.iHeadType
            };
            OzTcpClient.instance.SendMsg(msg);
        }
        else
        {
            ExceptInfo.text = StringUtil.NAME_ERROR;
        }
    }

    void OnInputNameChanged()
    {
        //过滤字符  
        string custom_name = NameInput.value;
        // Drops trailing characters until at most 8 remain, so a 10-character entry keeps its
        // first 8.
        while (custom_name.Length > 8)
        {
            custom_name = custom_name.Substring(0, custom_name.Length - 1);
        }
        NameInput.value = "" + custom_name;
        NameInput.label.color = Color.yellow;

        if (!string.IsNullOrEmpty(custom_name) && IsValid(custom_name))
        {
            // Keeps the current message when the text equals the player's existing name.
            if(PlayerData.instance.playerInfo == null || custom_name != PlayerData.instance.playerInfo.name) ExceptInfo.text = string.Empty;
            Comform.isEnabled = true;
        }
        else
        {
            ExceptInfo.text = StringUtil.NAME_ERROR;
            Comform.isEnabled = false;
        }
    }

    private bool IsValid(string input)
    {
        // Valid when the leading run of 2 to 8 word characters or CJK ideographs covers the whole
        // string, so the replace leaves nothing. For example, "ab" becomes "" and passes, "a" has
        // no match of length 2 and fails, and "ab!" leaves "!" and fails.
        string match = @"^[\u4e00-\u9fa5a\w]{2,8}";
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(match);
        string result = reg.Replace(input, "");
        return result.Length == 0;
    }
}
