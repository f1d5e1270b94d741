/*
 * Caches GameObject prefabs and AudioClips loaded from Resources, keyed by path, behind a lazily
 * created singleton that survives scene loads. Each getter checks its cache and loads on a miss.
 * It then passes the result to a Save method that adds it only when neither the key nor the same
 * object is already stored.
 */
using UnityEngine;
using System.Collections.Generic;


// 采用单例维护实例，然后暴露缓存方法给外界实现Prefab的数据资源缓存
// 减少每次都需多次Resource.Load().
public class PrefabPool : MonoBehaviour
{

    private static PrefabPool    mInstance;
    
    protected Dictionary< string, GameObject > mPrefabDic;
    protected Dictionary<string, AudioClip> mPrefab_Audio_Clip;



    public static bool isActive
    {
        get
        {
            return ( mInstance != null );
        }
    }

    /** 得到本类实例  
     */
    public static PrefabPool instance
    {
        get 
        {
            if ( mInstance == null )
            {
                // Falls back to a scene search, then creates a host object; AddComponent runs
                // Awake immediately, so the dictionaries exist before instance returns.
                mInstance = FindObjectOfType(typeof (PrefabPool)) as PrefabPool;
                if ( mInstance == null )
                {
                    GameObject _goInstance  = new GameObject( "_PrefabPool" );
                   
                    DontDestroyOnLoad( _goInstance ); 
                    mInstance = _goInstance.AddComponent< PrefabPool >();
                }
            }

            return mInstance;
        }
    }
    

    void Awake()
    {
        if( mInstance == null )
        {
            mInstance = this;

            DontDestroyOnLoad( gameObject );
        }
            // The dictionaries are created in every Awake, including instances that did not become
            // mInstance.
            mPrefabDic  = new Dictionary< string, GameObject >();
            mPrefab_Audio_Clip = new Dictionary<string, AudioClip>();
    }



    void OnDestroy()
    {
        if( mPrefabDic != null )
        {
            // Only the GameObject cache is cleared here.
            mPrefabDic.Clear();
        }
    }


    void OnEnable() 
    {
        if( mInstance == null )
        {
            mInstance = this;
        }
    }
    
    /**
      * 暴露对外的实现缓存方法
    */
    public GameObject GetPrefabByKeyName(string keyPath)
    {
        GameObject loadOBJ = null;
        if (!mPrefabDic.TryGetValue(keyPath,out loadOBJ))
        {
            //如果缓存中找不到则去Load一个Prefab出来，然后再缓存起来
            loadOBJ = Resources.Load(keyPath, typeof(GameObject)) as GameObject;
        }

        // A failed load (null) is stored under the first failing key, so that key later returns
        // null without reloading. Later failing keys are not stored because null is already a
        // value.
        SavePrefab(keyPath,loadOBJ);
        return loadOBJ;
    }


    public AudioClip GetAudioClipPrefabByKeyName(string keyPath)
    {
        AudioClip loadOBJ = null;
        if (!mPrefab_Audio_Clip.TryGetValue(keyPath, out loadOBJ))
        {
            //如果缓存中找不到则去Load一个Prefab出来，然后再缓存起来
            loadOBJ = Resources.Load(keyPath, typeof(AudioClip)) as AudioClip;
        }

        SaveAudioPrefab(keyPath, loadOBJ);
        return loadOBJ;
    }

    void SaveAudioPrefab(string keyPath,AudioClip prefab)
    {
        // Because of the value check, one asset loaded under two paths is cached only under the
        // first path.
        if (mPrefab_Audio_Clip.ContainsKey(keyPath) || mPrefab_Audio_Clip.ContainsValue(prefab))
        {
            return;
        }
        else
        {
            mPrefab_Audio_Clip.Add(keyPath,prefab);
        }
    }


    void SavePrefab(string keyPath,GameObject prefab)
    {
        if(mPrefabDic.ContainsKey(keyPath)||mPrefabDic.ContainsValue(prefab))
        {
            
            return;
        }
        else
        {
            mPrefabDic.Add(keyPath, prefab);   

        }
       

        
    }
}
