/*
 * One server-area entry in the area list. SetAreaInfo hides the entry when the data is null and
 * otherwise shows it. It marks the entry with the icon when its id matches the last-login area,
 * then writes the id, the name, and a state suffix in a state colour. A click forwards this
 * GameObject to a handler set by the list, which identifies the entry by reference.
 */
using game_common.net_msg;
using UnityEngine;

public class AreaItemController : MonoBehaviour {

    [SerializeField]
    private UISprite mIcon;
    [SerializeField]
    private UILabel itemText;

    [SerializeField]
    private GameObject mOverBg;

    private UIEventListener.VoidDelegate clickHandler;

    public void SetClickHandler(UIEventListener.VoidDelegate callback)
    {
        clickHandler = callback;
    }

    public void OnClickAreaItem()
    {
        if (clickHandler != null)
        {
            clickHandler(this.gameObject);
        }
    }

    void Start()
    {
        if (mOverBg != null)
        {
            mOverBg.SetActive(false);
        }
    }

    /// <summary>
    /// NGUI calls this when the pointer enters or leaves the entry; it toggles the hover
    /// background.
    /// </summary>
    private void OnHover(bool isOver)
    {
        if (mOverBg != null)
        {
            mOverBg.SetActive(isOver);
        }
    }

    public void SetAreaInfo(ClientAreaInfo areaInfo)
    {
        if (areaInfo == null)
        {
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
            return;
        }
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
	    // 前端做一个简单的判定 ， 让玩家显示为Last 标识
	    ClientAreaInfo clientAreaInfo = GameSceneManager.instance.lastLoginAreaInfo;
	    // The icon shows only when a last-login area exists and has the same areaid as this entry.
	    if (clientAreaInfo == null || clientAreaInfo.areaid != areaInfo.areaid)
	    {
	        mIcon.gameObject.SetActive(false);
	    }
	    else {
            mIcon.gameObject.SetActive(true);
	    }
        SetAreaItem(itemText, areaInfo.areaid, areaInfo.name, areaInfo.state);
    }

    private void SetAreaItem(UILabel itemText, uint areaID, string areaName, uint state)
    {
        // States 1, 2 and 3 each append a suffix and set a colour, with each channel given as a
        // 0–255 value divided by 255. Any other state shows only the id and name, in white.
        if (state == 1)
        {
            // 拥挤
            itemText.text = string.Format("{0}{1}  {2}  {3}", areaID, StringUtil.AREA, areaName, StringUtil.AREA_FULL);
            itemText.color = new Color(254f / 255, 103f / 255, 30f / 255); 
        }
        else if (state == 2)
        {
            // 火爆
            itemText.text =string.Format("{0}{1}  {2}  {3}", areaID, StringUtil.AREA, areaName, StringUtil.AREA_NEW);
            itemText.color = new Color(138f / 255, 227f / 255, 195f / 255);
        }
        else if (state == 3)
        {
            //关闭
            itemText.text = string.Format("{0}{1}  {2}  {3}", areaID, StringUtil.AREA, areaName, StringUtil.AREA_CLOSE);
            itemText.color = new Color(98f / 255, 174f / 255, 236f / 255);
        }
        else {
            itemText.text = string.Format("{0}{1}  {2}", areaID, StringUtil.AREA, areaName);
            itemText.color = new Color(1f, 1f, 1f);
        }
    }
}
