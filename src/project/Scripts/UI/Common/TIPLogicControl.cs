/*
 * Keeps badge objects on screen for tasks, tanks, parts, coats and signs, reached through a
 * singleton that is found lazily. Each Update*Tip method either hides its badge or counts what the
 * player can afford now, showing the badge when that count is above zero and, in most cases, the
 * count itself. A per-badge flag latches the badge off: once a call hides it, later calls keep it
 * hidden until one passes reset true. The task count is written at once, or held for Update when
 * no label is found.
 */
using System.Reflection;

using UnityEngine;
using game_common.net_msg;

public class TIPLogicControl : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake or enable, or by the instance getter.
    /// </summary>
    private static TIPLogicControl mInstance = null;

    //任务提示
    [SerializeField]
    private GameObject TaskTip;
    //坦克提示
    [SerializeField]
    private GameObject TankTip;
    //配件提示
    [SerializeField]
    private GameObject PartTip;
    //皮肤提示
    [SerializeField]
    private GameObject CoatTip;
    //标志提示
    [SerializeField]
    private GameObject SignTip;

    /// <summary>
    /// Reports whether an instance is already known, without creating one.
    /// </summary>
    public static bool isActive
    {
        get
        {
            return mInstance != null;
        }
    }

    /// <summary>
    /// Returns the known instance, otherwise the first one in the scene, otherwise a new
    /// "_TIPLogicControl" object kept across scene loads.
    /// </summary>
    public static TIPLogicControl instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(TIPLogicControl)) as TIPLogicControl;
                if (mInstance == null)
                {
                    GameObject go = new GameObject("_TIPLogicControl");
                    DontDestroyOnLoad(go);

                    mInstance = go.AddComponent<TIPLogicControl>();
                }
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Task count waiting for Update to apply; 0 means nothing is pending.
    /// </summary>
    private int iTaskCount = 0;

    /// <summary>
    /// Latch flags: while true, the matching badge may be shown.
    /// </summary>
    private bool bShowed = true;
    private bool tankTipShowed = true;
    private bool partTipShowed = true;
    private bool coatTipShowed = true;
    private bool signTipShowed = true;

    void Awake()
    {
        // A later instance leaves the existing one in place, and only the first is kept across
        // scene loads.
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    void OnDestroy()
    {

    }

    void Update()
    {
        // Applies a held task count: it shows the badge with the number, or hides it again when
        // there is still no label, then clears the count so this runs once.
        if (iTaskCount != 0)
        {
            NGUITools.SetActive(TaskTip, true);
            UILabel taskLabel = TaskTip.GetComponentInChildren<UILabel>();
            if (taskLabel!=null)
            {
                taskLabel.text = ""+iTaskCount;
            }
            else
            {
                NGUITools.SetActive(TaskTip,false);
            }

            iTaskCount = 0;
        }
    }

    /////////////////////////////////////////////////////////////
    void OnEnable()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    /// <summary>
    /// Reset true re-arms the latch before the check. When the latch is off or show is false, the
    /// badge hides and the latch takes the value of show, so after a hide one show call only
    /// re-arms the latch and the next call displays. Otherwise the badge shows questdata.Count, and
    /// it stays hidden when questInfo is null or empty.
    /// </summary>
    public void UpdateTaskTip(MsgUpdateQuestInfo questInfo, bool show , bool reset = false)
    {
        if (reset)
        {
            bShowed = true;
        }

        if (!bShowed || !show)
        {
            bShowed = show;
            NGUITools.SetActive(TaskTip, false);
            return;
        }
        if (questInfo != null && questInfo.questdata.Count > 0)
        {
            NGUITools.SetActive(TaskTip, true);
            UILabel taskLabel = TaskTip.GetComponentInChildren<UILabel>();
            if (taskLabel != null)
            {
                taskLabel.text = "" + questInfo.questdata.Count;
            }
            else
            {
                // No label was found, so the count is kept for Update on a later frame.
                iTaskCount = questInfo.questdata.Count;
            }
        }
        else
        {
            NGUITools.SetActive(TaskTip, false);
        }

        bShowed = show;
    }

    public void UpdateTankTips()
    {

    }

    /// <summary>
    /// Runs UpdateTankTip without reset, so setting false latches the badge off until a call with
    /// reset true.
    /// </summary>
    public bool TankTipShowed
    {
        set
        {
            UpdateTankTip(value, false);
        }
    }

    protected void UpdateTankTip(bool show, bool reset = false)
    {
        if (reset)
        {
            tankTipShowed = true;
        }

        // Unlike the task badge, a hide sets the latch false outright, so only reset true can show
        // the badge again.
        if (!tankTipShowed || !show)
        {
            tankTipShowed = false;
            NGUITools.SetActive(TankTip, false);
            return;
        }

        Tank[] tanks = TankManager.instance.GetTanks();
        int iNowGold = (int)PlayerData.instance.playerInfo.goldnum;
        int iNowScore = (int)PlayerData.instance.playerInfo.score;


        int iCount = tanks.Length;
        int iCanBuyCount = 0;
        for (int i = 0; i < iCount; i++)
        {
            Tank tank = tanks[i];

            TankBaseInfo typeConfig = tank.GetConfig() as TankBaseInfo;

            //忽略未解锁抢皮肤
            if (typeConfig.Level > PlayerData.instance.playerInfo.level)
            {
                continue;
            }

            //忽略免费
            if (typeConfig.Gold == 0 && typeConfig.Score == 0)
            {
                continue;
            }

            // A tank counts when either currency covers its price: a tank at Gold 200 and Score
            // 500 counts for a player with 300 gold and 100 score, because the gold is enough.
            if (iNowGold >= typeConfig.Gold || iNowScore >= typeConfig.Score)
            {
                iCanBuyCount++;
            }
        }

        if (iCanBuyCount > 0)
        {
            NGUITools.SetActive(TankTip, true);
            UILabel label = TankTip.GetComponentInChildren<UILabel>();
            if (label)
            {
                label.text = "" + iCanBuyCount;
            }
            tankTipShowed = show;
        }
        else
        {
            // Nothing is affordable, so the badge hides but the latch stays set, and a later call
            // can show it.
            NGUITools.SetActive(TankTip, false);
        }
    }

    /////////////////////////////////////////////////////////////
    public bool PartTipShowed
    {
        set
        {
            UpdatePartTip(value, false);
        }
    }

    protected void UpdatePartTip(bool show, bool reset = false)
    {
        if (reset)
        {
            partTipShowed = true;
        }

        if (!partTipShowed || !show)
        {
            partTipShowed = false;
            NGUITools.SetActive(PartTip, false);
            return;
        }

        Part[] parts = PartManager.instance.GetParts();
        int iNowGold = (int)PlayerData.instance.playerInfo.goldnum;
        int iNowScore = (int)PlayerData.instance.playerInfo.score;

        int iCount = parts.Length;

        int iCanBuyCount = 0;
        for (int i = 0; i < iCount; i++)
        {
            Part part = parts[i];

            // A part at or above EqCost.Size has no next level to pay for.
            if (!(part.Level < EqCost.Size))
                continue;

            EqCost costConfig = EqCost.ReadConfigItem(part.Level + 1);

            int iGold = 0;

            // Next-level cost from EqCost row Level + 1, column "Cost" plus CostType; a missing
            // row or column leaves the cost at 0, so the part counts.
            FieldInfo costInfo = typeof(EqCost).GetField("Cost" + (part.CostType));
            if (costInfo != null && costConfig != null)
            {
                iGold = (int)costInfo.GetValue(costConfig);
            }

            // Parts are paid for from coinnum, not goldnum.
            if (PlayerData.instance.playerInfo.coinnum >= iGold)
            {
                iCanBuyCount++;
            }
        }

        if (iCanBuyCount > 0)
        {
            // This badge shows no number.
            NGUITools.SetActive(PartTip, true);
            partTipShowed = show;
        }
        else
        {
            NGUITools.SetActive(PartTip, false);
        }
    }

    /////////////////////////////////////////////////////////////
    public bool CoatTipShowed
    {
        set
        {
            UpdateCoatTip(value, false);
        }
    }

    protected void UpdateCoatTip(bool show, bool reset = false)
    {
        if (reset)
        {
            coatTipShowed = true;
        }

        if (!coatTipShowed || !show)
        {
            coatTipShowed = false;
            NGUITools.SetActive(CoatTip, false);
            return;
        }

        // Only common coats are checked; a coat counts when its config exists, the player's gold
        // covers Price and their level reaches the coat's Level.
        Coat[] coats = CoatManager.instance.GetCommonCoats();
        int iNowGold = (int)PlayerData.instance.playerInfo.goldnum;
        int iNowScore = (int)PlayerData.instance.playerInfo.score;

        int iCount = coats.Length;

        int iCanBuyCount = 0;
        for (int i = 0; i < iCount; i++)
        {
            Coat temp = coats[i] as Coat;

            Coats coatConfig = temp.GetConfig() as Coats;
            if (coatConfig != null && iNowGold >= coatConfig.Price && PlayerData.instance.playerInfo.level >= coatConfig.Level)
            {
                iCanBuyCount++;
            }
        }

        if (iCanBuyCount > 0)
        {
            NGUITools.SetActive(CoatTip, true);
            UILabel label = CoatTip.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = "" + iCanBuyCount;
            }
            coatTipShowed = show;
        }
        else
        {
            NGUITools.SetActive(CoatTip, false);
        }
    }

    /////////////////////////////////////////////////////////////
    public bool SignTipShowed
    {
        set
        {
            UpdateSignTip(value, false);
        }
    }

    protected void UpdateSignTip(bool show, bool reset = false)
    {
        if (reset)
        {
            signTipShowed = true;
        }

        if (!signTipShowed || !show)
        {
            signTipShowed = false;
            NGUITools.SetActive(SignTip, false);
            return;
        }

        Sign[] signs = SignManager.instance.GetSigns();
        int iNowGold = (int)PlayerData.instance.playerInfo.goldnum;
        int iNowScore = (int)PlayerData.instance.playerInfo.score;

        int iCount = signs.Length;

        int iCanBuyCount = 0;

        for (int i = 0; i < iCount; i++)
        {
            Sign temp = signs[i] as Sign;

            Signs signConfig = temp.GetConfig() as Signs;
            // Same rule as for coats, applied to each sign's config.
            if (signConfig != null && iNowGold >= signConfig.Price && PlayerData.instance.playerInfo.level >= signConfig.Level)
            {
                iCanBuyCount++;
            }
        }

        if (iCanBuyCount > 0)
        {
            NGUITools.SetActive(SignTip, true);
            UILabel label = SignTip.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = "" + iCanBuyCount;
            }
            signTipShowed = show;
        }
        else
        {
            NGUITools.SetActive(SignTip, false);
        }
    }

}
