/*
 * Shows three kinds of popup effect: a text-with-icon notice, a tank level-up and a battle energy
 * cost. Each method instantiates its prefab on first use and caches it, then finds the effect
 * script type by name through AssemblyManager. It attaches the script by Type, or by name when the
 * lookup returns null, calls its public methods by reflection, and hands the object to
 * Dialog.ShowEffectWindow. Because the scripts are reached only by name, their class names, method
 * names and parameter lists must match the strings used here.
 */
using UnityEngine;
using System;
using System.Reflection;

public class EffectManager : MonoBehaviour
{
    public static EffectManager instance
    {
        get
        {
            return NSingleton.GetScriptSingleton<EffectManager>(true);
        }
    }

    /// <summary>
    /// 获得东西或消耗东西后显示的特效
    /// </summary>
    /// <param name="image">获得（消耗）物品的图片</param>
    /// <param name="text">文字描述</param>
    /// <param name="color">文字颜色</param>
    public void ShowTextEffect(string image, string text, Color color)
    {
        // Reused across calls; if Unity has destroyed the object, this check is true and a fresh
        // copy is made.
        if (mEffectObject == null)
        {
            mEffectObject = (GameObject)GameObject.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/CommonEffect"));
        }

        string className = "TextEffectLogic";
        // Looks up the type by name; a null result falls back to adding the component by its class
        // name.
        mTextEffect = AssemblyManager.Instance.GetClassTypeByName(className);
        if (mTextEffect != null)
        {
            mEffectObject.AddComponent(mTextEffect);
        }
        else
        {
            mEffectObject.AddComponent(className);
        }
        object infoPanel = null;
        infoPanel = mEffectObject.GetComponent(className);
        
        // The reflective calls use the runtime type of the attached component.
        mTextEffect = infoPanel.GetType();
        object[] args = { image, text };
        // InvokeMember needs public instance methods whose parameters match these arguments: Set
        // takes image then text, and a mismatch throws.
        mTextEffect.InvokeMember("Set",
            BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
            null,
            infoPanel,
            args);
        args = new object[] { UILabel.Effect.Outline };
        mTextEffect.InvokeMember("SetEffectType",
            BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
            null,
            infoPanel,
            args);
        args = new object[] { color };
        mTextEffect.InvokeMember("SetEffectColor",
            BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
            null,
            infoPanel,
            args);
        Dialog.ShowEffectWindow(mEffectObject, true, DialogFadeType.FromCenter);
    }

    /// <summary>
    /// 坦克升级后显示特效
    /// </summary>
    /// <param name="before">升级前等级</param>
    /// <param name="after">升级后等级</param>
    public void ShowTankLevelUp(int before, int after)
    {
        if (mTankLvEffectObject == null)
        {
            mTankLvEffectObject = (GameObject)GameObject.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/TankLevelEffect"));
        }

        string className = "TankLvUpEffectDynamic";
        mTankLvEffect = AssemblyManager.Instance.GetClassTypeByName(className);
        if (mTankLvEffect != null)
        {
            mTankLvEffectObject.AddComponent(mTankLvEffect);
        }
        else
        {
            mTankLvEffectObject.AddComponent(className);
        }
        object infoPanel = null;
        infoPanel = mTankLvEffectObject.GetComponent(className);

        mTankLvEffect = infoPanel.GetType();
        // Set receives the level before and after the upgrade, as boxed ints.
        object[] args2 = { before, after };
        mTankLvEffect.InvokeMember("Set",
            BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
            null,
            infoPanel,
            args2);
        Dialog.ShowEffectWindow(mTankLvEffectObject, true, DialogFadeType.FromCenter);
    }

    /// <summary>
    /// 战斗能量消耗
    /// </summary>
    public void ShowBatleEnergy(int energy)
    {
        // Deducts 3 from the cached player energy and fires OnRefreshLocalData so listeners redraw
        // before the effect shows; the energy argument only feeds the shown number.
        PlayerData.instance.playerInfo.energy -= 3;

        Notice.OnRefreshLocalData.Fire();
        // BattleEnergyDynamicLogic destroys its object ten seconds after playing, which makes this
        // check true and re-creates the prefab on the next call.
        if (mEnergyEffectObject == null)
        {
            mEnergyEffectObject = (GameObject)GameObject.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/BattleFightEnergy"));
        }

        string className = "BattleEnergyDynamicLogic";
        mEnergyEffect = AssemblyManager.Instance.GetClassTypeByName(className);
        if (mEnergyEffect != null)
        {
            mEnergyEffectObject.AddComponent(mEnergyEffect);
        }
        else
        {
            mEnergyEffectObject.AddComponent(className);
        }
        object infoPanel = null;
        infoPanel = mEnergyEffectObject.GetComponent(className);

        mEnergyEffect = infoPanel.GetType();
        object[] args3 = { energy };
        mEnergyEffect.InvokeMember("Set",
            BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
            null,
            infoPanel,
            args3);
        Dialog.ShowEffectWindow(mEnergyEffectObject, true, DialogFadeType.FromCenter);
    }

    #region 动态文本特效脚本

    /// <summary>
    /// Resolved type of the text effect script, reassigned on every call.
    /// </summary>
    private System.Type mTextEffect;

    private GameObject mEffectObject;

    #endregion

    #region 坦克升级动态脚本

    private System.Type mTankLvEffect;

    private GameObject mTankLvEffectObject;

    #endregion

    #region 战斗能量脚本

    private System.Type mEnergyEffect;

    private GameObject mEnergyEffectObject;

    #endregion
}
