/*
 * Grid row that attaches a HegemonyRankItemDynamic to its own GameObject on first use and passes
 * each row's CommonListSummary to it through reflective Set calls. SetData and Start both
 * initialise lazily, so data can arrive before Start has run.
 */
using System;
using UnityEngine;
using System.Reflection;

public class HegemonyRankItem : GridItem
{
    private System.Object mHegemonyControl;
    private Type mTypeLogic;

    private GameObject mCacheObje;

    private AssemblyManager assemblyMrg;

    private game_common.net_msg.CommonListSummary mCommonListSummary;

    public override void SetData(System.Object data)
    {
        mCommonListSummary = data as game_common.net_msg.CommonListSummary;
        // Data that is null or not a CommonListSummary is not forwarded, so the row keeps whatever
        // it showed before.
        if (mHegemonyControl == null)
        {
            Init();
        }
        if (mCommonListSummary != null)
        {
            object[] param = new object[] { mCommonListSummary };
            mTypeLogic.InvokeMember("Set", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, mHegemonyControl, param);
        }
    }

    /// <summary>
    /// Must run once per object; the null checks on mHegemonyControl keep SetData and Start from
    /// adding a second component.
    /// </summary>
    public override void Init()
    {
        assemblyMrg = AssemblyManager.Instance;

        mCacheObje = this.gameObject;
        string logicName = "HegemonyRankItemDynamic";
        mTypeLogic = assemblyMrg.GetClassTypeByName(logicName);

        if (mTypeLogic != null)
        {
            mCacheObje.AddComponent(mTypeLogic);
        }
        else
        {
            mCacheObje.AddComponent(logicName);
        }
        mHegemonyControl = mCacheObje.GetComponent(logicName);
        mTypeLogic = mHegemonyControl.GetType();
    }

    void Start()
    {
        if (mHegemonyControl == null)
        {
            Init();
        }
    }
}
