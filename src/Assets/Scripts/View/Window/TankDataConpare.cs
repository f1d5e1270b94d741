/*
 * Compares a current tank with a new one side by side and offers sell, add-to-library and rebuild
 * actions. Set fills the two property panels and the rebuild cost. Each button sends its request
 * behind a waiting dialog, and only once Set has given a new tank.
 */
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;

public class TankDataConpare : MonoBehaviour
{
    [SerializeField]
    private TankBaseProperty Property1;

    [SerializeField]
    private TankBaseProperty Property2;

    [SerializeField]
    private UIButton ButtonSell;

    [SerializeField]
    private UIButton ButtonRebuild;

    [SerializeField]
    private UIButton ButtonAdd;

    [SerializeField]
    private UILableSprite RebuildCost;

    private TankData mOldTank;

    private TankData mNewData;
    
    private CustomWindow mWindow;

    void Awake()
    {
        EventDelegate.Add(ButtonSell.onClick, OnClickSellAction);
        EventDelegate.Add(ButtonRebuild.onClick, OnClickRebuildAction);
        EventDelegate.Add(ButtonAdd.onClick, OnClickAddAction);
        mWindow = GetComponent<CustomWindow>();
    }

    private void OnClickSellAction()
    {
        if (mNewData != null)
        {
            Dialog.ShowWaiting(string.Empty, 10);
            // Only the sell request carries the new tank's type; the add and rebuild requests are
            // sent empty.
            OzTcpClient.instance.SendMsg(new MsgSellTank() { type = mNewData.type, action = 1 });
        }
    }

    private void OnClickAddAction()
    {
        if (mNewData != null)
        {
            Dialog.ShowWaiting(string.Empty, 10);
            OzTcpClient.instance.SendMsg(new MsgPutTankToLibrary());
        }
    }

    private void OnClickRebuildAction()
    {
        if (mNewData != null)
        {
            Dialog.ShowWaiting(string.Empty, 10);
            OzTcpClient.instance.SendMsg(new MsgRefreshTankAttribute());
        }
    }
    
    public void Set(TankData oldTank, TankData newTank, int refresh)
    {
        mOldTank = oldTank;
        mNewData = newTank;
        Property1.Set(oldTank);
        Property2.Set(newTank);
        RebuildCost.text = refresh.ToString();
    }

    public void CloseWindow()
    {
        if(mWindow != null)
        {
            // Closes with DialogState.Ok, and does nothing when the object has no CustomWindow.
            mWindow.CloseWindow(DialogState.Ok);
        }
    }
}
