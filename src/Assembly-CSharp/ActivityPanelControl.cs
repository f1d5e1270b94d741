/*
 * Forwards daily-sign and exchange-code data to its two child panels. Refresh reselects the
 * daily-sign toggle and calls Exchange.Clear, and IsShow is a plain flag that nothing here reads.
 */
using UnityEngine;
using game_common.net_msg;

public class ActivityPanelControl : MonoBehaviour
{
    [SerializeField]
    UIToggle ToggleDailySign;

    [SerializeField]
    UIToggle ToggleExchange;

    [SerializeField]
    DailyRegistration DailySign = null;

    [SerializeField]
    ExchangeCode Exchange = null;

    /// <summary>
    /// Set in Awake; null before then.
    /// </summary>
    [HideInInspector]
    public GameObject cacheGameObject;

    private bool bIsShowing;

    void Awake()
    {
        cacheGameObject = gameObject;
    }

    public bool IsShow
    {
        get { return bIsShowing; }

        set { bIsShowing = value; }
    }

	public void ShowGotAward (MsgDailySign dailysign)
   	 {
        DailySign.ShowGotAward(dailysign);
    }

   public void Set(MsgDailySign dailySign)
    {
	   DailySign.Set(dailySign);
    }

	public void Refresh()
	{
		ToggleDailySign.value = true;
		Exchange.Clear();
	}

	public void OnResponseExchangeCode(MsgExchangeCode response)
	{
		Exchange.OnResponseExchangeCode(response);
	}
}
