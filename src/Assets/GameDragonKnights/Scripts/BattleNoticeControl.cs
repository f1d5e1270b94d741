/*
 * Shows the legion battle notice text and exposes the state of its checkbox.
 */
using UnityEngine;
using game_common.net_msg;

public class BattleNoticeControl : MonoBehaviour
{
    [SerializeField]
    private UILabel Message;
    [SerializeField]
    private UIToggle CheckNotice;
    /// <summary>
    /// The name argument is not used, so the message is always the same fixed string.
    /// </summary>
    public void Set(string name)
    {
       
        Message.text = StringUtil.LEGION_BATTLE_NOTICE;
    }

    public bool IsCheckNotice
    {
        get { return CheckNotice.value; }
    }
}
