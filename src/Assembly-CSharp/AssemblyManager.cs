/*
 * Loads an assembly from bytes stored in an asset bundle and indexes its types by simple name for
 * lookup at run time. OnInit must run first; until then GetClassTypeByName returns null.
 */
using System;
using System.Reflection;

using System.Collections.Generic;

using UnityEngine;

public class AssemblyManager : MonoBehaviour
{
    private AssetBundle mAssemblyBundle;
    
    private Dictionary<string, Type> mAssemblyTypes;

    public static AssemblyManager Instance
    {
        get
        {
            return OzSingleton.GetSingleTon<AssemblyManager>();
        }
    }

    /// <summary>
    /// Each call starts a fresh map, but the bundle is fetched only once and then kept.
    /// </summary>
    public void OnInit()
    {
        mAssemblyTypes = new Dictionary<string, Type>();
        mAssemblyTypes.Clear();

        if (mAssemblyBundle == null)
        {
            mAssemblyBundle = WWWManager.Instance.GetAssetBundle("assetilbundle");
        }

        if (mAssemblyBundle != null)
        {
            TextAsset ass = mAssemblyBundle.Load("BinaryAsText", typeof(TextAsset)) as TextAsset;

            Assembly mAssemly = Assembly.Load(ass.bytes);

            Type[] mTypes = mAssemly.GetTypes();

            if (mTypes != null)
            {
                foreach (Type mType in mTypes)
                {
                    // Types are keyed by Name without namespace, so when two types share a name,
                    // the first one listed wins.
                    if (!mAssemblyTypes.ContainsKey(mType.Name)) mAssemblyTypes.Add(mType.Name, mType);
                }
            }
        }
    }

    public Type GetClassTypeByName(string name)
    {
        if (mAssemblyTypes != null)
        {
            Type t = null;
            mAssemblyTypes.TryGetValue(name, out t);
            return t;
        }
        return null;
    }
}
