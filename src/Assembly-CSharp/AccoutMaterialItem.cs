/*
 * Shows one material slot. A null config hides both the icon and the count; otherwise the icon
 * becomes Icon/Part plus ItemIcon (3 gives Icon/Part3), tinted with the TANK_LEVEL color at
 * ItemPriority.
 */
using UnityEngine;

public class AccoutMaterialItem : MonoBehaviour 
{
	[SerializeField]
	UISprite ItemIcon;

	[SerializeField]
	UILabel ItemNum;

    public void Set(string materialNum, ConsumeItemConfig configItem = null)
    {
		if (configItem==null)
		{
			NGUITools.SetActive(ItemIcon.gameObject, false);
			NGUITools.SetActive(ItemNum.gameObject, false);
			return;
		}
		NGUITools.SetActive(ItemIcon.gameObject, true);
		NGUITools.SetActive(ItemNum.gameObject, true);
		ItemNum.text  =materialNum;
		ItemIcon.spriteName  = string.Format("Icon/Part{0}",configItem.ItemIcon);
		NGUITools.ApplySpriteColor(ItemIcon.gameObject, GameUtil.TANK_LEVEL[configItem.ItemPriority]);
	}
}
