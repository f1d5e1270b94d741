/*
 * Keeps a grid of pooled tank item widgets at a requested count and checks that the grid has
 * actually laid them out. LayoutTankItem spawns or despawns items through ProtypePool, renames
 * them in order, asks the UIGrid to reposition and arms bNeedCheck. Update then calls
 * CheckPosition once time has accumulated, and CheckPosition repositions again until the items no
 * longer pile up at x 0. The lookup methods scan a copy of the list by item index, garage type or
 * coat type.
 */
using UnityEngine;
using OzNet.Client;
using game_common.net_msg;

public class TankItemControl : MonoBehaviour {

    private BetterList<TankItem> mTankItemList;
    private GameObject mParent;
    private UIGrid mItemGrid;

    // time stamp
    private float dTimeStamp;
    // need reposition
    private bool bNeedCheck = true;
 
    void Awake()
    {
        mTankItemList = new BetterList<TankItem>();
        mItemGrid = GetComponentInChildren<UIGrid>();
        mParent = mItemGrid.gameObject;
    }

    void Update()
    {
        // dTimeStamp accumulates frame time, and checks begin only after it passes one second.
        dTimeStamp += Time.deltaTime;
        if (dTimeStamp > 1f)
        {
            dTimeStamp -= Time.deltaTime;
            if (bNeedCheck)
            {
                CheckPosition();
            }
        }
    }

    private void CheckPosition()
    {
        bool bLoop = false;
        TankItem item = null;
        int count = 0;
        for (int i = 0; i < mTankItemList.size; i++)
        {
            item = mTankItemList[i];
            // New items are placed at the local origin, so two or more items at x 0 are taken to
            // mean the grid has not spread them out yet; a single item at x 0 is tolerated.
            if (item.transform.localPosition.x == 0)
            {
                count++;
            }
            if (count >= 2)
            {
                bLoop = true;
                break;
            }
        }

        if (bLoop)
        {
            Reposition();
        }
        else
        {
            // Once the layout looks settled, checks stop until the next LayoutTankItem call sets
            // the flag again.
            bNeedCheck = false;
        }
    }

    public void LayoutTankItem(int size)
    {
        int count = mTankItemList.size;
        if (count < size)
        {
            int delta = size - count;
            for (int i = 0; i < delta; i++)
            {
                GameObject go = ProtypePool.instance.SpawnObject(ProtypePool.ProtypeType.TankItem);
                go.transform.parent = mParent.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                NGUITools.SetActive(go, true);
                mTankItemList.Add(go.GetComponent<TankItem>());
            }
        }
        else if(count > size)
        {
            int delta = count - size;
            for (int i = 0; i < delta; i++)
            {
                // Surplus items are taken from the front of the list, so the items kept are the
                // later-added ones.
                TankItem item = mTankItemList[0];
                mTankItemList.Remove(item);
                ProtypePool.instance.DespawnObject(item.gameObject, ProtypePool.ProtypeType.TankItem);
            }
        }
        // Names are refreshed before repositioning, so after a shrink the remaining items are
        // renumbered from 01.
        RefreshName();
        Reposition();
        bNeedCheck = true;
    }

    public void Reposition()
    {
        mItemGrid.Reposition();
    }

    protected void RefreshName()
    {
        int count = mTankItemList.size;
        string sindex = string.Empty;
        for (int i = 0; i < count; i++)
        {
            TankItem item = mTankItemList[i];
            // Numbers are padded to two digits: position 0 becomes "TankItem01", position 9
            // becomes "TankItem10", and position 99 becomes "TankItem100".
            sindex = i + 1 < 10 ? "0" + (i + 1).ToString() : (i + 1).ToString();
            item.gameObject.name ="TankItem" + sindex;
        }
    }

    public void DestroyTankItem()
    {
        int count = mTankItemList.size;
        for (int i = 0; i < count; i++)
        {
            // Element 0 is taken each time because Remove shifts the list; count is captured
            // beforehand so the loop empties the list.
            TankItem item = mTankItemList[0];
            mTankItemList.Remove(item);
            ProtypePool.instance.DespawnObject(item.gameObject, ProtypePool.ProtypeType.TankItem);
        }
    }

    public int Size
    {
        get
        {
            return mTankItemList.size;
        }
    }

    public TankItem[] TankItemList
    {
        get
        {
            // Returns a new array on every access, so each lookup below works on its own copy.
            return mTankItemList.ToArray();
        }
    }

    public TankItem TankItemByIndex(int index)
    {
        foreach(TankItem item in TankItemList)
        {
            // Matches on the item's own mIndex, not its position in the list; the method returns
            // null when nothing matches.
            if (item.mIndex == index)
            {
                return item;
            }
        }
        return null;
    }

    public TankItem TankItemByType(int type)
    {
        TankItem match = null;
        foreach (TankItem item in TankItemList)
        {
            // Items holding anything other than a Garage are skipped, and the first match wins.
            Garage garage = item.Get() as Garage;
            if (garage != null && garage.Type == type)
            {
                match = item;
                break;
            }
        }
        return match;
    }

    public TankItem TankItemByCoatType(int type)
    {
        TankItem match = null;
        foreach (TankItem item in TankItemList)
        {
            Coat garage = item.Get() as Coat;
            if (garage != null && garage.Type == type)
            {
                match = item;
                break;
            }
        }
        return match;
    }
}
