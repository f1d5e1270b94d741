/***************************************
 * 建立公会操作项
 * **************************************/
using UnityEngine;
using game_common.net_msg;

/// <summary>
/// Switches the parent legion screen to the create or search view. Init must be called first with
/// the controlling LegionBorderLogicControl.
/// </summary>
public class LegionOperatorControl : MonoBehaviour 
{
    private LegionBorderLogicControl mLegionBorderLogic;

    private GameObject cacheGo;
    /// <summary>
    /// Caches the GameObject on first access.
    /// </summary>
    public GameObject cacheGameObject
    {
        get
        {
            if (cacheGo == null)
            {
                cacheGo = gameObject;
            }

            return cacheGo;
        }
    }

    public void Init(LegionBorderLogicControl mainLogic)
    {
        mLegionBorderLogic = mainLogic;
    }

    public void OnCreateAction()
    {
        mLegionBorderLogic.UpdateView(LegionViewType.CreatorView);
    }

    public void OnJionAction()
    {
        mLegionBorderLogic.UpdateView(LegionViewType.SearcheView);
    }
}
