/*
 * Displays one currency row of the result panel. Set picks the icon and a DungeonPlayerInfo field
 * by index, reads that field by reflection, parses it to int and shows it. When showZero is false,
 * a value of zero or less hides the row.
 */
using UnityEngine;

using game_common.net_msg;

public class AccoutBaseItem : MonoBehaviour 
{
	private UILabel mInfoValue;

	private	UISprite	mInfoSprite;

	/// <summary>
	/// This array is parallel to ProperName by index; both hold four entries, so Set accepts only
	/// indexes 0 to 3.
	/// </summary>
	private string[] spriteName = new string[]{
		"Icon/CoinIcon",
		"Icon/GoldIcon",
		"Icon/EnergyIcon",
		"Icon/ScoreIcon",
	};

	private string[] ProperName = new string[]{
		"add_gold",
		"add_coin",
		"add_energy",
		"add_score",
	};

	void Awake()
	{
		mInfoValue=GetComponentInChildren<UILabel>();

		mInfoSprite=GetComponentInChildren<UISprite>();

	}

    public void Set(int index, DungeonPlayerInfo dungeonPlayerInfo, bool showZero = true)
    {
		mInfoSprite.spriteName	= spriteName[index];
		string proper = ProperName[index];
		// A field name that does not exist makes GetField return null, so GetValue throws; a value
		// that does not parse as an int also throws.
		System.Reflection.FieldInfo filed = typeof(DungeonPlayerInfo).GetField(proper);
		object obj = filed.GetValue(dungeonPlayerInfo);
		int value = int.Parse(string.Empty + obj);

        if (!showZero)
        {
            if (value > 0)
            {
                NGUITools.SetActive(gameObject, true);
                mInfoValue.textValue = value;
            }
            else
            {
                NGUITools.SetActive(gameObject, false);
				mInfoValue.textValue = value;
            }
        }
        else
        {
            NGUITools.SetActive(gameObject, true);
            mInfoValue.textValue = value;
        }
	}
}
