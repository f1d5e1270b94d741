/*
 * Shows one selectable guild icon in the guild creation grid. SetData sets the icon sprite from
 * the icon config type and the highlight sprite from IconData.IsSelect. A click passes the item to
 * the callback given to SetClickCallback and turns on the highlight. The IsSelected setter
 * switches both the check mark and the highlight, and remembers the state.
 */
using game_common.net_msg;
using UnityEngine;

public class LegionCreateIconItem : GridItem
{
	public delegate void OnClickCallback(LegionCreateIconItem item);

	[SerializeField]
	private UISprite Icon;
	[SerializeField]
	private UISprite Selected;
	[SerializeField]
	private GameObject CheckSelected;

	[HideInInspector]
	public GuildIconData IconData;

	private OnClickCallback onClickIconItem;

	private bool bSelected = false;
	public bool IsSelected
	{
		get { return bSelected; }
		set
		{
			if (value)
			{
				NGUITools.SetActive(CheckSelected, true);
				// SelectLight2 is the selected highlight and SelectLight1 the unselected one, as
				// SetData also uses them.
				Selected.spriteName = "UI/SelectLight2";
			}
			else
			{
				NGUITools.SetActive(CheckSelected, false);
				Selected.spriteName = "UI/SelectLight1";
			}
			bSelected = value;
		}
	}

	private GameObject cacheGo;
	public GameObject cacheGameObject
	{
		get
		{
			// Looks up gameObject once on first access and reuses it afterwards.
			if (cacheGo == null)
			{
				cacheGo = gameObject;
			}
			return cacheGo;
		}
	}

	public override void SetData(object data)
	{
		// data must be a GuildIconData; SetData reads IconData's fields without a null check. It
		// sets only the highlight sprite, not CheckSelected or IsSelected.
		IconData = data as GuildIconData;
		Icon.spriteName = "Icon/jthz" + IconData.IconConfig.Type.ToString();

		if (IconData.IsSelect)
		{
			Selected.spriteName = "UI/SelectLight2";
		}
		else
		{
			Selected.spriteName = "UI/SelectLight1";
		}
	}

	public void SetClickCallback(OnClickCallback callback)
	{
		onClickIconItem = callback;
	}

	void OnClick()
	{
		GameUtil.Log(gameObject);
		if (onClickIconItem != null)
		{
			onClickIconItem(this);
		}
		// The highlight is set after the callback, so it ends up selected even if the callback
		// deselects this item.
		Selected.spriteName = "UI/SelectLight2";
	}
}
