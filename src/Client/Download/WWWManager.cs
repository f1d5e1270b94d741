/*
 * Keeps loaded asset bundles in a dictionary keyed by name so they can be fetched, replaced and
 * unloaded later. Bundles are unloaded with Unload(false), which frees the bundle itself while
 * leaving assets already loaded from it alive.
 */
using UnityEngine;
using System.Collections.Generic;

public class WWWManager : MonoBehaviour {
	
	private Dictionary <string , AssetBundle > mAssetBundleDic = new Dictionary<string, AssetBundle>();
	
	static public WWWManager Instance
	{
		get { return OzSingleton.GetSingleTon<WWWManager>();}
    }

    public void ClearCache()
    {
        foreach (AssetBundle bundle in mAssetBundleDic.Values)
        {
            bundle.Unload(false);
        }        

        mAssetBundleDic.Clear();
    }

    public void SetAssetBundle(string assetname, AssetBundle asset)
    {
        if (mAssetBundleDic == null)
        {
            mAssetBundleDic = new Dictionary<string, AssetBundle>();
            mAssetBundleDic.Add(assetname, asset);
        }
        else
        {
            // Replacing an existing name overwrites the entry without unloading the old bundle, so
            // that bundle is no longer reachable through this manager.
            if (mAssetBundleDic.ContainsKey(assetname))
            {
                mAssetBundleDic[assetname] = asset;
            }
            else
            {
                mAssetBundleDic.Add(assetname, asset);
            }
        }
    }

    public AssetBundle GetAssetBundle( string assetname )
    {
        // Returns null for a name that was never stored or has been cleared.
        AssetBundle result = null;

        if (mAssetBundleDic.TryGetValue(assetname, out result))
        {
        }

        return result;

    }

    public void ClearAssetBundle(string assetname)
    {
        AssetBundle result = null;

        if (mAssetBundleDic.TryGetValue(assetname, out result))
        {            
            result = mAssetBundleDic[assetname];
            result.Unload(false);
            mAssetBundleDic.Remove(assetname);
        }
    }
}
