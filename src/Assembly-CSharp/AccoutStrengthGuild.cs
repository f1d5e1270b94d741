/*
 * Shows a panel of strength shortcuts, each pairing a button with a looping slider. Awake creates
 * the list and makes every border button destroy the panel. Start wraps ButtonItems 0, 1 and 2 as
 * Part, Coat and Sign controllers, and Update advances every controller's slider each frame. A
 * controller's click switches to HUB, then for those three types requests the current tank's info
 * and records the matching next view.
 */
using UnityEngine;
using game_common.net_msg;


public class AccoutStrengthGuild : MonoBehaviour
{
    BetterList<StrengthItemControler> items;

    [SerializeField]
    GameObject[] ButtonItems = null;

    [SerializeField]
    UIButton[] Borders = null;

    void Awake()
    {
        items = new BetterList<StrengthItemControler>();

        for (int i = 0, max = Borders.Length; i < max; i += 1)
        {
            var button = Borders[i];

            button.onClick.Add(new EventDelegate(OnClickBorder));
        }
    }

    void Start()
    {
        for (int i = 0, max = ButtonItems.Length; i < max; i += 1)
        {
            var go = ButtonItems[i];
            // Any index past 2 stays PartType.None, whose click only switches to HUB.
            PartType type = PartType.None;
            if (i ==0)
            {
                type = PartType.Part;
            }
            if (i == 1)
            {
                type = PartType.Coat;
            }
            if (i == 2)
            {
                type = PartType.Sign;
            }

            var ctrl = new StrengthItemControler(go, type);

            items.Add(ctrl);
        }
    }

    void Update()
    {
        foreach (var item in items)
        {
            item.Update(Time.deltaTime);
        }
    }

    void OnClickBorder()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {

    }
}

class StrengthItemControler
{
    protected GameObject mButtonItem;

    protected UISlider mSlider;

    protected UIButton mButton;

    protected PartType mType;

    /// <summary>
    /// Seconds elapsed in the current 10-second slider cycle.
    /// </summary>
    float dTimestamp;

    public StrengthItemControler(GameObject item, PartType type)
    {
        mButtonItem = item;
        mType = type;
        // Uses the first UISlider and the first UIButton under the item; the constructor throws if
        // no button is found.
        mSlider = mButtonItem.GetComponentInChildren<UISlider>();
        mButton = mButtonItem.GetComponentInChildren<UIButton>();

        // 绑定点击消息
        mButton.onClick.Add(new EventDelegate(OnClickStrengthAcction));
    }

    /// <summary>
    /// The HUB switch fires before the tank check, so it happens even when there is no current
    /// tank.
    /// </summary>
    void OnClickStrengthAcction()
    {
        Notice.OnSwitchToView.Fire(ViewType.HUB);

        TankData playerData = TankManager.instance.CurrenTank;
        if (playerData == null)
        {
            return;
        }
		MsgUpdateTankInfo msg = new MsgUpdateTankInfo();
        switch (mType)
        {
            case PartType.Part:

				Dialog.ShowWaiting(string.Empty, 10f);
				msg.type = playerData.type;
				
				OzNet.Client.OzTcpClient.instance.SendMsg(msg);

				ViewManager.instance.ViewNextState = ViewType.ARMORY;
				
				break;
			
			case PartType.Coat:

				Dialog.ShowWaiting(string.Empty, 10f);
				msg.type = playerData.type;
				OzNet.Client.OzTcpClient.instance.SendMsg(msg);

				ViewManager.instance.ViewNextState = ViewType.PAINT_SCHEME;


                break;

			case PartType.Sign:

				Dialog.ShowWaiting(string.Empty, 10f);
				msg.type = playerData.type;
				OzNet.Client.OzTcpClient.instance.SendMsg(msg);

                ViewManager.instance.ViewNextState = ViewType.DECORATIVE_SCHEME;

                break;

            default:
                break;
        }
    }

    public void Update(float delta)
    {
        // Wraps by subtracting 10 rather than resetting, which keeps the overshoot. For example,
        // 9.9 plus 0.3 gives 0.2, and the slider shows 0.02.
        dTimestamp += delta;
        if (dTimestamp > 10)
        {
            dTimestamp -= 10;
        }

        mSlider.value = dTimestamp / 10;
    }
}
