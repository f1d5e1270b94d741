/*
 * One cell of a tank carousel that can show a Tank, a Garage or a Coat. Set stores the object and
 * its index, then fills in the name, icon atlas and sprite, overlay and special-coat marker
 * according to the object's exact runtime type. The IsSelected setter later shows the effect tip
 * only for coats. OnClick centres the carousel on this cell unless its index is -1.
 */
using UnityEngine;
using System;
using ProtoBuf;
using ProtoBuf.Net;
using OzNet.Client;
using game_common.net_msg;

using BaseClass;

public class TankItem : MonoBehaviour
{
    [SerializeField]
    private UILabel Name;
    [SerializeField]
    private UISprite Icon;
    [SerializeField]
    private GameObject Modal;
    [SerializeField]
    private GameObject ModalLock;
    [SerializeField]
    private TankItemTip TankTip;
    [SerializeField]
    private GameObject SpecialCoat;
    
    [HideInInspector]
    public int mIndex;

    UICenterOnClick mCenter;
    BaseObject mBaseObject;
    bool bSelcted;

    void Awake()
    {
        mCenter = GetComponent<UICenterOnClick>();
        bSelcted = true;
    }

    /// <summary>
    /// Set must run first, because this setter reads the stored object's type. A selected Coat
    /// shows its tip, while deselection or any other type hides it.
    /// </summary>
    public bool IsSelected { set 
    {
        bSelcted = value;
        if (mBaseObject.GetType() == typeof(Coat))
        {
            SetTankTip(bSelcted);
        }
        else
        {
            SetTankTip(false);
        }
    } }

    public void OnClick()
    {
        if (mIndex != -1)
        {
            // Delegates to the UICenterOnClick on the same object, fetched in Awake.
            mCenter.OnClick();
        }
    }

    public void OnClickBuyGarageAction()
    {
    }

    void SetModal(bool modal = true,bool isLock = false)
    {
        NGUITools.SetActive(Modal, modal);
        // The lock marker is updated only while the overlay is shown. When the overlay is hidden,
        // the lock object keeps its previous state.
        if(modal)
        {
            NGUITools.SetActive(ModalLock, isLock);
        }      
    }

    void SetTankTip(bool tip)
    {
        NGUITools.SetActive(TankTip.gameObject, tip);
        // The tip is filled from the stored object only when it is being shown.
        if (tip)
        {
            TankTip.Set(mBaseObject);
        }
    }

    void SetSpecialCoat(bool special)
    {
        NGUITools.SetActive(SpecialCoat, special);
    }

    public void Set(BaseObject obj, int index)
    {
        mIndex = index;
        mBaseObject = obj;
        
        // The type comparison is exact, so a subclass of Tank, Garage or Coat matches no branch.
        // In that case only the index and the object are updated, and the visuals stay as they
        // were.
        if(obj.GetType() == typeof(Tank))
        {
            Tank tank = obj as Tank;
            BlueprintTankBaseInfo info = tank.GetConfig() as BlueprintTankBaseInfo;
            this.Name.text = info.Name;
            SetModal(false,false);
            SetTankTip(false);
            // Tanks and garages draw their icons from the shared icon atlas, while coats use their
            // own atlas.
            Icon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
            Icon.spriteName = "Icon/Tank_" + tank.Type.ToString();
            Icon.MakePixelPerfect();
            SetSpecialCoat(false);
        }
        else if (obj.GetType() == typeof(Garage))
        {
            Garage garage = obj as Garage;
            BlueprintTankBaseInfo info = garage.GetConfig() as BlueprintTankBaseInfo;
            this.Name.text = info.Name;
            Icon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
            Icon.spriteName = "Icon/Tank_" + garage.Type.ToString();
            Icon.MakePixelPerfect();
            SetTankTip(false);
            // A garage without a tank shows the overlay, with the lock marker when its data is
            // locked. An empty, unlocked garage shows the overlay without the lock.
            if (garage.IsHadTank())
            {
                SetModal(false,false);
            }
            else
            {
                SetModal(true, garage.IsDataLocked);
            }
            SetSpecialCoat(false);
        }
        else if (obj.GetType() == typeof(Coat))
        {
            Coat coat = obj as Coat;
            Coats info = coat.GetConfig() as Coats;
            // Coats show no name, only the icon, and the special marker is set from IsSpecial.
            this.Name.text = string.Empty;
            Icon.atlas = coat.Atlas;
            Icon.spriteName = "Icon/Coat_" + coat.Type.ToString();
            Icon.MakePixelPerfect();
            SetTankTip(false);
            SetModal(false,false);
            SetSpecialCoat(coat.IsSpecial());
        }
    }

    public BaseObject Get()
    {
        return mBaseObject;
    }
}
