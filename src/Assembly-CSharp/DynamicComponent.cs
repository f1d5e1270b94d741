/*
 * Fills a subclass's private fields from a BindingParams on the same GameObject when it wakes.
 * Every non-public field whose name contains dynamic gets the value of the BindingParams field
 * named by the text after its first underscore. The bInit flag ensures Init runs only once.
 */
using System;
using System.Reflection;


using UnityEngine;

public class DynamicComponent : MonoBehaviour
{
    [HideInInspector]
    public FieldInfo[] mFiledList;

    [HideInInspector]
    public BindingParams mParams;

    protected bool bInit = false;
    
    protected void Awake()
	{
        if (!bInit) Init();
    }

    protected void Init()
    {
        bInit = true;

        mParams = this.GetComponent<BindingParams>();

        onGetInstanceFiled();

        onUpdateInstanceFiled();
    }

    void onGetInstanceFiled()
    {
        Type mType = GetType();

        mFiledList = mType.GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);

        return;
    }

    void onUpdateInstanceFiled()
    {
        if (mFiledList != null && mParams != null)
        {
            string name = string.Empty;

            int index = 0;

            foreach (FieldInfo mInfo in mFiledList)
            {
                name = mInfo.Name;

                if (name.IndexOf("dynamic") == -1) continue;//只匹配dynamic类型的变量

                index = name.IndexOf("_");

                // For example, dynamic_ButtonStrent becomes ButtonStrent; a name with no matching
                // field receives null.
                name = mInfo.Name.Substring(index + 1);

                object val = mParams.GetFieldByName(name);

                mInfo.SetValue(this, val);
            }
        }        
    }
}
