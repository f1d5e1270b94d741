/*
 * Sets a tank purchase panel's prices and buttons from the tank's TankBaseInfo row and the
 * player's level, gold and score. A free tank gets only the free button. Other tanks get score and
 * gold buttons, each enabled with a white price when affordable and red when not, and both
 * disabled when the player's level is too low.
 */
using UnityEngine;

public class TankBuyUpdater : MonoBehaviour
{
    [SerializeField]
    private UILabel BuyScoreCost = null;
    [SerializeField]
    private UILabel BuyGoldCost = null;

    [SerializeField]
    private UIToggle BuyScoreCotsType = null;
    [SerializeField]
    private UIToggle BuyGoldCotsType = null;

    [SerializeField]
    private UIButton ButtonScore = null;
    [SerializeField]
    private UIButton ButtonGold = null;

    [SerializeField]
    private GameObject ButtonBuyFree = null;

    protected BaseObject baseObj;

    /// <summary>
    /// Any object is stored, but only a Tank changes the panel; the gold cost toggle is selected on
    /// each such call.
    /// </summary>
    public void UpdateCost(BaseObject obj)
    {
        baseObj = obj;

        Tank tank = obj as Tank;
        if (tank != null)
        {
            TankBaseInfo typeConfig = TankBaseInfo.ReadConfigItem(tank.Type);
            BuyScoreCotsType.value = false;
            BuyGoldCotsType.value = true;
            // Free means both prices are zero; a nonzero price in either currency shows the two
            // paid buttons.
            if (typeConfig.Score+typeConfig.Gold == 0)      //判断是否免费坦克
            {
                NGUITools.SetActive(ButtonBuyFree, true);
                NGUITools.SetActive(ButtonScore.gameObject, false);
                NGUITools.SetActive(ButtonGold.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(ButtonBuyFree, false);
                NGUITools.SetActive(ButtonScore.gameObject, true);
                NGUITools.SetActive(ButtonGold.gameObject, true);
            }

            BuyScoreCost.text = "" + typeConfig.Score;
            BuyGoldCost.text = "" + typeConfig.Gold;


            // A level lock disables both buttons but leaves the price colours from the previous
            // call.
            if (PlayerData.instance.playerInfo.level < typeConfig.Level)
            {
                ButtonGold.isEnabled = false;
                ButtonScore.isEnabled = false;
            }
            else
            {
                // 150 gold against a price of 200 disables the gold button and turns its price
                // red.
                if (PlayerData.instance.playerInfo.goldnum < typeConfig.Gold)
                {
                    ButtonGold.isEnabled = false;
                    BuyGoldCost.color = Color.red;
                }
                else
                {
                    ButtonGold.isEnabled = true;
                    BuyGoldCost.color = Color.white;
                }

                if (PlayerData.instance.playerInfo.score < typeConfig.Score)
                {
                    ButtonScore.isEnabled = false;
                    BuyScoreCost.color = Color.red;
                }
                else
                {
                    ButtonScore.isEnabled = true;
                    BuyScoreCost.color = Color.white;
                }
            }
        }
    }
}
