/*
 * Plays the level-up effect as a window shown through Dialog. A single instance is kept across
 * scene loads, found in the scene or created on first access. The effect object is instantiated
 * from its prefab on first use and reused on later calls.
 */
using UnityEngine;

public class UpgradeEFController : MonoBehaviour {

    private static UpgradeEFController mInstance;

    public static bool isActive
    {
        get
        {
            // Unlike instance, this reports whether an instance exists without creating one.
            return mInstance != null;
        }
    }

    public static UpgradeEFController instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(UpgradeEFController)) as UpgradeEFController;
                if (mInstance == null)
                {
                    GameObject go = new GameObject("_UpgradeEFController");
                    DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<UpgradeEFController>();
                }
            }
            return mInstance;
        }
    }

    [SerializeField]
    private GameObject EffectParent;

    private GameObject EffectAnimation;

    void Awake()
    {
        // Only the first instance registers itself and is kept across scene loads.
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    void OnDestroy()
    {
        mInstance = null;
    }

    public void ShowLevelUpEffect()
    {
        // The effect is instantiated once, and later calls show the same object again.
        if (EffectAnimation == null)
        {
            EffectAnimation = Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/LevelUPEffect")) as GameObject;
        }
        Dialog.ShowWindow(EffectAnimation, true, false, DialogFadeType.FromCenter, null, true, true);
    }
}
