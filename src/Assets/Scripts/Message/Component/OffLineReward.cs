/*
 * Fills the offline-reward panel from a MsgOffLineReward. It shows one centred icon when coin or
 * score is zero and both icons side by side otherwise, plus a description naming a random OffLine
 * config entry.
 */
using UnityEngine;
using game_common.net_msg;

public class OffLineReward : MonoBehaviour
{
	[SerializeField]
	UILabel Description;
	[SerializeField]
	GameObject Coin;
	[SerializeField]
	GameObject Gold;
	[SerializeField]
	UISprite mSprite1;
	[SerializeField]
	UISprite mSprite2;
	[SerializeField]
	UILabel mNum1;
	[SerializeField]
  	UILabel mNum2;

    [HideInInspector]
    public GameObject cacheGameObject;
	
	bool bIsShowing;

	void Awake()
	{
		cacheGameObject = gameObject;
	}

	public void Set(MsgOffLineReward offLineReward)
	{
		// A zero product means at least one value is zero. Coin is shown if it is positive,
		// otherwise score, so when both are zero the score icon appears with x 0.
		if (offLineReward.coin * offLineReward.score == 0)
		{
			Coin.transform.localPosition = Vector3.zero;
			NGUITools.SetActive(Gold, false);

			string icon = string.Empty;
			if(offLineReward.coin>0){
				icon = "Icon/GoldIcon";
			}
			else
			{
				icon = "Icon/ScoreIcon";
			}

			mSprite1.spriteName = icon;
			mNum1.text="x "+(offLineReward.coin>0?offLineReward.coin:offLineReward.score);
        }
		else
		{
			Coin.transform.localPosition =new Vector3(-120, -20,0f);
			Gold.transform.localPosition=new Vector3(80,-20,0f);
			
			NGUITools.SetActive(Gold, true);
			
			mSprite1.spriteName = "Icon/GoldIcon";
			mNum1.text="x"+ offLineReward.coin;
			
			mSprite2.spriteName = "Icon/ScoreIcon";
			mNum2.text="x"+ offLineReward.score;
		}
        // The integer max of Random.Range is exclusive, so the id runs from 1 to Size inclusive.
        Description.text = "我驾驶您的坦克打败了" + OffLine.ReadConfigItem(Random.Range(1, OffLine.Size + 1)).Desctption + "，缴获了许多物资";
    }
	
	 public bool IsShow
    {
        get { return bIsShowing; }
		set{bIsShowing=value;}
    }
}
