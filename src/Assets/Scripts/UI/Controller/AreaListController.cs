/*
 * A login panel that pages through server areas. On first show it builds a fixed pool of
 * AreaShowNum entry objects and one tab per page, then selects the last page. Selecting a tab
 * requests that page's data from GameSceneManager, and the callback fills the pool and hides any
 * unused slots. Clicking an entry passes the page index and slot index to SetSelectedArea. On
 * success the enter callback runs; on failure an alert is shown.
 */
using game_common.net_msg;
using System.Collections.Generic;
using UnityEngine;

public class AreaListController : LoginPanelAnim
{
    public GameObject AreaGroupItemPfb;
    public GameObject AreaItemPfb;

    public UITable groupItemContainer;
    public GameObject areaItemContainer;
    [SerializeField]
    private AreaItemController lastAreaText;


    /// <summary>
    /// The page index from the most recent area-info response. It is combined with the slot index
    /// when an entry is clicked.
    /// </summary>
    private uint mCurrentIndex;

    private List<GameObject> mAreaGroupItemList;

    /// <summary>
    /// A fixed-size pool of entry objects reused for every page.
    /// </summary>
    private GameObject[] mAreaItemList;

    private bool mIsInit;

    private System.Action mShowEnterCallback;

    public void SetShowEnterCallback(System.Action callback)
    {
        mShowEnterCallback = callback;
    }

    protected override void OnShow()
    {
        // The pool and the tabs are built only once, so a later change in totalAreaCount adds no
        // tabs.
        if (!mIsInit)
        {
            mIsInit = true;
            InitAreaItem();
            InitAreaGroupItem();
        }
        uint totalAreaCount = GameSceneManager.instance.totalAreaCount;
        uint areaShowNum = GameSceneManager.instance.AreaShowNum;
        // Ceiling division minus one gives the last page index. For example, 23 areas at 10 per
        // page give (23+9)/10 = 3, so index 2. With no areas the result is -1, and no tab is
        // selected.
        int totalPageIndex = (int)((totalAreaCount + areaShowNum - 1) / areaShowNum) - 1;
        if (totalPageIndex >= 0 && totalPageIndex < mAreaGroupItemList.Count)
        {
            OnClickAreaGroupItem(mAreaGroupItemList[totalPageIndex]);
        }
        // lastAreaText shows the last-login area only when some area is selected. If the
        // last-login area is null, the entry is hidden as well.
        if(GameSceneManager.instance.selectedAreaInfo != null)
        {
            ClientAreaInfo info = GameSceneManager.instance.lastLoginAreaInfo;
            lastAreaText.SetAreaInfo(info);
        }
        else
        {
            lastAreaText.SetAreaInfo(null);
        }
    }

    private void OnClickAreaGroupItem(GameObject obj)
    {
        for (int i = 0; i < mAreaGroupItemList.Count; i++)
        {
            GameObject item = mAreaGroupItemList[i];
            AreaGroupItemController c = item.GetComponent<AreaGroupItemController>();
            if (obj == item)
            {
                c.Selected(true);
                // Only the clicked tab triggers a request, using its list index as the page index.
                UpdateAreaItem(i);
            }
            else
            {
                c.Selected(false);
            }
        }
    }

    private void OnClickAreaItem(GameObject obj)
    {
        for (int i = 0; i < mAreaItemList.Length; i++)
        {
            GameObject item = mAreaItemList[i];
            if (obj == item)
            {
                // mCurrentIndex is set by OnGetAreaInfo, so it names the page whose data is
                // currently filling the slots.
                bool result = GameSceneManager.instance.SetSelectedArea(mCurrentIndex, i);
                if (result)
                {
                    if (mShowEnterCallback != null)
                    {
                        mShowEnterCallback();
                    }
                }else{
                    Dialog.Alert(StringUtil.AREA_CLOST_ALERT, Color.white, AlertType.TOP, DialogFadeType.ToUp, 3.0f);
                }
            }
        }
    }

    private void InitAreaGroupItem()
    {
        uint totalAreaCount = GameSceneManager.instance.totalAreaCount;
        uint areaShowNum = GameSceneManager.instance.AreaShowNum;
        uint groupNum = (totalAreaCount + areaShowNum - 1) / areaShowNum;   
        mAreaGroupItemList = new List<GameObject>();
        for (int i = 0; i < groupNum; i++)
        {
            // Computed in long because int times uint promotes. For example, 23 areas at 10 per
            // page give tabs 1-10, 11-20 and 21-23, while 21 areas give a single-number label for
            // the last tab.
            long begin = i * areaShowNum + 1;
            long end = (i + 1) * areaShowNum;
            if (end > totalAreaCount)
            {
                end = totalAreaCount;
            }
            GameObject obj = Instantiate(AreaGroupItemPfb) as GameObject;
            NGUITools.AddChild(groupItemContainer.gameObject, obj.transform);
            UIEventListener.Get(obj).onClick = OnClickAreaGroupItem;
            mAreaGroupItemList.Add(obj);
            UILabel textLbl = obj.GetComponentInChildren<UILabel>();
            if (begin != end)
            {
                textLbl.text = string.Format("{0}{1} - {2}{3}", begin, StringUtil.AREA, end, StringUtil.AREA);
            }
            else
            {
                textLbl.text = string.Format("{0}{1}", begin, StringUtil.AREA);
            }
        }
        // The tabs are laid out once, after all of them have been added.
        groupItemContainer.repositionNow = true;
        groupItemContainer.Reposition();
    }

    private void InitAreaItem()
    {
        uint areaShowNum = GameSceneManager.instance.AreaShowNum;
        mAreaItemList = new GameObject[areaShowNum];
        

        // Lays the slots out in a two-column grid at x 50 and 330, with each row 70 lower. Slots
        // 0, 1 and 2 sit at (50,-40), (330,-40) and (50,-110).
        float x = 50;
        float y = -40;
        for (int i = 0; i < areaShowNum; i++)
        {
            GameObject obj = Instantiate(AreaItemPfb) as GameObject;
            NGUITools.AddChild(areaItemContainer, obj.transform);
            obj.transform.localPosition = new Vector3(x, y,0);
            mAreaItemList[i] = obj;

            AreaItemController c = obj.GetComponent<AreaItemController>();
            c.SetClickHandler(this.OnClickAreaItem);

            // Each slot stays hidden until page data fills it.
            obj.SetActive(false);
            x += 280;
            if ((i + 1) % 2 == 0)
            {
                x = 50;
                y -= 70;
            }
        }
    }

	/// <summary>
	/// step1 client 请求 区域列表
	/// </summary>
	/// <param name="index">分段选择的索引</param>
    private void UpdateAreaItem(int index) {
		// The results come back through OnGetAreaInfo, which also receives the page index.
		GameSceneManager.instance.GetAreaInfo((uint)index, OnGetAreaInfo);
    }

	private void OnGetAreaInfo(uint index, MsgResponseAreaInfo info, uint areaCount) {
		mCurrentIndex = index;
		int len = info.info.Count;
		ClientAreaInfo clientAreaInfo = GameSceneManager.instance.selectedAreaInfo;

		for (int i = 0; i < mAreaItemList.Length; i++)
		{
			GameObject item = mAreaItemList[i];
			AreaItemController c = item.GetComponent<AreaItemController>();
		    // Slots beyond the response's entry count receive null and are hidden. Entries beyond
		    // the pool size are ignored.
		    if (i < len)
		    {
		        ClientAreaInfo areaInfo = info.info[i];
		        c.SetAreaInfo(areaInfo);
            }
            else {
                c.SetAreaInfo(null);
		    }
		}
	}
}
