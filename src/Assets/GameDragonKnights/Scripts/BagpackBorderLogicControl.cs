/*
 * Hosts the backpack panel. On first open it instantiates the BagpackDynamic prefab under the base
 * class's Offset object. It then attaches BagpackDynamicControl, by resolved Type or by name. That
 * control is reached only through reflection: every open calls its Reset and then its UpdateBag
 * with the player's current bag items.
 */
using UnityEngine;
using System;
using System.Reflection;
using game_common.net_msg;

public class BagpackBorderLogicControl : BaseUIControl
{
    [SerializeField]
    private GameObject RootPanel;

    private object mBagpackControl;

    private Type mTypeLogic;

    private GameObject mCacheObje;

    private AssemblyManager assemblyMrg;
    /// <summary>
    /// base.Awake must run first, because it sets mOffset, which Visiable parents the prefab under.
    /// </summary>
    protected void Awake()
    {
        base.Awake();
        UnVisiable();
        assemblyMrg = AssemblyManager.Instance;
    }
    /// <summary>
    /// 打开此界面
    /// </summary>
    public void Visiable()
    {
        base.Visiable();
        if (mBagpackControl == null)
        {
            GameObject prefab = PrefabPool.instance.GetPrefabByKeyName("CommonUI/BagpackDynamic");
            mCacheObje = GameObject.Instantiate(prefab) as GameObject;
            Transform cache_tran = mCacheObje.transform;
            // The local transform is reset after parenting so the prefab sits at the Offset origin
            // with unit scale.
            cache_tran.parent = this.mOffset.transform;
            cache_tran.localPosition = Vector3.zero;
            cache_tran.localRotation = Quaternion.identity;
            cache_tran.localScale = Vector3.one;

            string type_name = "BagpackDynamicControl";
            mTypeLogic = assemblyMrg.GetClassTypeByName(type_name);
            if (mTypeLogic != null)
            {
                mCacheObje.AddComponent(mTypeLogic);
            }
            else
            {
                mCacheObje.AddComponent(type_name);
            }           
            mBagpackControl = mCacheObje.GetComponent(type_name);
            // mTypeLogic is replaced by the runtime type of the fetched component. Later
            // reflective calls then work even when the type was added by name only.
            mTypeLogic = mBagpackControl.GetType();
        }
        mTypeLogic.InvokeMember("Reset", BindingFlags.Default | BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, mBagpackControl, null);
        // 显示背包数据
        UpdateBag();
       
    }
    private void UpdateBag( )
    {
        BagData[] datas = PlayerData.instance.playerBagInfo.ToArray();
        if (mTypeLogic != null)
        {
            // The array is wrapped in an outer object[] so reflection passes it as the single
            // BagData[] parameter. Otherwise its elements would be read as separate arguments.
            object[] param = new object[] { datas };
            mTypeLogic.InvokeMember("UpdateBag", BindingFlags.Default | BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, mBagpackControl, param);

        }
    }
    public void UnVisiable()
    {
        base.UnVisiable();
    }
}
