/*
 * Tab button for a tank's decoration slot: Set fills its icon from the tank's current coat and
 * sign, IsSelected toggles the highlight, and a click is passed to the callback given through
 * SetClickTabAction.
 */
using UnityEngine;
using game_common.net_msg;
/// <summary>
/// 坦克装饰 Table, 选择坦克的装饰类型（伪装，标志）
/// </summary>
public class TankDeckTab : MonoBehaviour
{
    [SerializeField]
    private UIButton ButtonTab;
    [SerializeField]
    private GameObject AddSprite;
    [SerializeField]
    private UISprite IconSprite;
    [SerializeField]
    private GameObject SelectSprite;

    public delegate void OnClickDeckTab(TankDeckTab tab);

    private OnClickDeckTab mClickCallback;

    void Awake()
    {
        EventDelegate.Add(ButtonTab.onClick, OnClickDeckTabAction);
    }

    /// <summary>
    /// Write-only; it stores the flag and shows or hides SelectSprite.
    /// </summary>
    public bool IsSelected
    {
        set { 
            bSelcted = value;
            if (bSelcted)
            {
                NGUITools.SetActive(SelectSprite, true);
            }
            else
            {
                NGUITools.SetActive(SelectSprite, false);
            }
        }
    }

    public void SetClickTabAction(OnClickDeckTab callback)
    {
        mClickCallback = callback;
    }

    /// <summary>
    /// With no callback registered, clicking the tab does nothing.
    /// </summary>
    private void OnClickDeckTabAction()
    {
        if (mClickCallback != null)
        {
            mClickCallback(this);
        }
    }

    public void Set(TankData tank)
    {
        if (tank != null)
        {
            BlueprintTankBaseInfo config = BlueprintTankBaseInfo.ReadConfigItem(tank.type);
            // The lookup result is used directly, so GetCoatByType must return a coat for any
            // non-zero type_curcoating.
            Coat coat = CoatManager.instance.GetCoatByType(tank.type_curcoating);
            // Each of the three blocks below sets the same AddSprite and IconSprite, so the sign
            // block, which runs last, decides the final state.
            if (tank.type_curcoating != 0 && !coat.IsSpecial())
            {
                NGUITools.SetActive(AddSprite, false);
                IconSprite.spriteName = "Icon/Coat_" + tank.type_curcoating;
                IconSprite.MakePixelPerfect();
            }
            else
            {
                NGUITools.SetActive(AddSprite, true);
                IconSprite.spriteName = "Icon/Coat_" + 0;
                IconSprite.MakePixelPerfect();
            }

            // 显示专属因子
            Coat coatEx = CoatManager.instance.GetCoatByType(tank.type_curcoating);
            if (tank.type_curcoating != 0 && coatEx.IsSpecial())
            {
                NGUITools.SetActive(AddSprite, false);
                IconSprite.spriteName = "Icon/Coat_" + tank.type_curcoating;
                IconSprite.MakePixelPerfect();
            }
            else
            {
                NGUITools.SetActive(AddSprite, true);
                IconSprite.spriteName = "Icon/Coat_" + 0;
                IconSprite.MakePixelPerfect();
            }

            if (tank.type_cursign != 0)
            {
                NGUITools.SetActive(AddSprite, false);
                IconSprite.spriteName = "Icon/Sign_" + tank.type_cursign;
                IconSprite.MakePixelPerfect();
            }
            else
            {
                // A zero sign shows the add marker over the type 0 sign icon.
                NGUITools.SetActive(AddSprite, true);
                IconSprite.spriteName = "Icon/Sign_" + 0;
                IconSprite.MakePixelPerfect();
            }
        }
    }

    bool bSelcted;
}
