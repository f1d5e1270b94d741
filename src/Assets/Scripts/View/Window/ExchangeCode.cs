/*
 * Handles gift code entry. Typing trims the input to seven characters and enables the exchange
 * button only for exactly seven ASCII letters or digits. The button sends the code to the server
 * behind a waiting dialog, and the reply shows a failure message when its ret is not 1.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using game_common.net_msg;

public class ExchangeCode : MonoBehaviour
{
    private const int CODE_LENGTH = 7;
    
    [SerializeField]
    private UIInput CodeInput;

    [SerializeField]
    private UIButton Exchange;

    [SerializeField]
    private GameObject ExceptInfo;

    [SerializeField]
    private UILabel Message;

    private void Awake()
    {
        Exchange.onClick.Add(new EventDelegate(ExchangeAction));       
        CodeInput.onChange.Add(new EventDelegate(OnInputNameChanged));

        Exchange.isEnabled = false;
    }

    /// <summary>
    /// 点击兑换
    /// </summary>
    public void ExchangeAction()
    {
        Dialog.ShowWaiting(string.Empty, 10);
		OzNet.Client.OzTcpClient.instance.SendMsg(new MsgExchangeCode(){code = CodeInput.value});
    }

    /// <summary>
    /// 输入框值改变
    /// </summary>
    private void OnInputNameChanged()
    {
        string input = CodeInput.value;
        // Drops characters from the end, so pasting ABCDEFGHI keeps ABCDEFG.
        while(input.Length > CODE_LENGTH)
        {
            input = input.Substring(0, input.Length - 1);
        }
        CodeInput.value = string.Empty + input;

        if(IsValid(input))
        {
            NGUITools.SetActive(ExceptInfo, false);
            // An empty or short valid input hides the error but keeps the button disabled.
            Exchange.isEnabled = input.Length == CODE_LENGTH ? true : false;
        }
        else
        {
            NGUITools.SetActive(ExceptInfo, true);

            Message.text = StringUtil.EXCHANGE_FORMAT_ERR;

            Exchange.isEnabled = false;
        }
    }

    /// <summary>
    /// 输入内容是否合法 字母和数字
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    private bool IsValid(string input)
    {
        // Empty input counts as valid, so clearing the field shows no error.
        if(string.IsNullOrEmpty(input))
        {
            return true;
        }

        Regex regex = new Regex("[A-Za-z0-9]");
        // Removing every ASCII letter and digit leaves only the other characters; AB-12 leaves a
        // hyphen and fails.
        string result = regex.Replace(input, string.Empty);

        return result.Length == 0;
    }

    /// <summary>
    /// 清楚所有
    /// </summary>
    public void Clear()
    {
        CodeInput.value = string.Empty;
        NGUITools.SetActive(ExceptInfo, false);
    }

    public void OnResponseExchangeCode(MsgExchangeCode response)
    {
		// 礼包码错误或者已输入过
		if(response.ret != 1)
		{
			NGUITools.SetActive(ExceptInfo, true);
			Message.text = StringUtil.EXCHANGE_FAIL;
			return;
		}
		
		NGUITools.SetActive(ExceptInfo, false);
    }
}
