/*
 * Button handlers for the result border. The again button fires a switch to HUB from any view
 * except HUB, while the share and strength handlers are empty.
 */
using UnityEngine;

using game_common;
using game_common.net_msg;

public class AccoutBorderEventControl : MonoBehaviour 
{
    AccoutBorderLogicControl mAccoutControl;

    void Awake()
    {
        mAccoutControl = GetComponent<AccoutBorderLogicControl>();
    }

    public void OnCkickButtonShareAction()
    {

    }

    public void OnCkickButtonAgainAction()
    {
        if (ViewManager.instance.ViewState == ViewType.COMBAT)
        {
            Notice.OnSwitchToView.Fire(ViewType.HUB);
        }
        else if (ViewManager.instance.ViewState != ViewType.HUB)
        {
            Notice.OnSwitchToView.Fire(ViewType.HUB);
        }
    }
    public void OnCkickButtonStrengthAction()
    {

    }
}
