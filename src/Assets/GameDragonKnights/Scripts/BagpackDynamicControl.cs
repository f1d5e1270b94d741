/*
 * Manages a fixed grid of 20 bag slots. On first use it spawns every slot from the prototype pool
 * and attaches BagItemLogic to each. UpdateBag and Reset then drive every slot through a
 * reflective call to Set.
 */
using UnityEngine;
using game_common.net_msg;
using System;
using System.Reflection;
public class BagpackBindingParams : BindingParams
{
    [SerializeField]
    private UITable BagTable;
    [SerializeField]
    private UIButton ButtonSell;
}
public class BagpackDynamicControl : DynamicComponent
{
    /// <summary>
    /// Only this many slots exist, so bag entries past index 19 are never shown.
    /// </summary>
    private const int Max_Size = 20;
    private UITable dynamic_BagTable;
    private UIButton dynamic_ButtonSell;

    private BetterList<object> mBagItems;
    private Type mTypeLogic;
    public void UpdateBag(BagData[] bagDatas)
    {
        if (mBagItems == null)
        {
            InitializeBag();
        }
        int count = 0;
        if (bagDatas != null)
        {
            count = bagDatas.Length;
        }

        // Slots below the data count get their item, and the rest get a one-element array holding
        // null, which clears them. For example, 3 items fill slots 0–2 and clear slots 3–19.
        for (int i = 0; i < Max_Size; i++)
        {
            object go = mBagItems[i];
            object[] param = new object[1];
            if (i < count)
            {
                param = new object[] { bagDatas[i] };
            }
            mTypeLogic.InvokeMember("Set", BindingFlags.Default | BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, go, param);
        }
    }
    /// <summary>
    /// Disables the sell button and clears all 20 slots.
    /// </summary>
    public void Reset()
    {
        dynamic_ButtonSell.isEnabled = false;
        if (mBagItems == null)
        {
            InitializeBag();
        }
        for (int i = 0; i < Max_Size; i++)
        {
            object go = mBagItems[i];
            object[] param = new object[1];
            mTypeLogic.InvokeMember("Set", BindingFlags.Default | BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, go, param);
        }
    }
    private void InitializeBag()
    {
        Transform tran_table = dynamic_BagTable.transform;
        // 动态创建bag
        mBagItems = new BetterList<object>();
        for (int i = 0; i < Max_Size; ++i)
        {
            GameObject PartInBag = ProtypePool.instance.SpawnObject(ProtypePool.ProtypeType.BagItem);
            PartInBag.transform.parent = tran_table;
            PartInBag.transform.localPosition = Vector3.zero;
            PartInBag.transform.localRotation = Quaternion.identity;
            PartInBag.transform.localScale = Vector3.one;
            NGUITools.SetActive(PartInBag, true);
            // "{0:00}" pads the index, so slot 7 is named BagItem07.
            PartInBag.name = string.Format("BagItem{0:00}", i);
            string type_name = "BagItemLogic";
            Type type = AssemblyManager.Instance.GetClassTypeByName(type_name);
            if (type != null)
            {
                PartInBag.AddComponent(type);
            }
            else
            {
                type = Type.GetType(type_name);
                PartInBag.AddComponent(type_name);
            }
            // Every slot receives the same component type, so keeping the last one gives the type
            // used for all reflective Set calls.
            mTypeLogic = type;
            mBagItems.Add(PartInBag.GetComponent(type));
        }
    }
}
