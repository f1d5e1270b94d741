/*
 * Holds the Inspector references for a tank screen: a grid and scroll view of tank items, plus the
 * property, buy, equip, item and strengthen sub-controls it uses. The class declares fields only
 * and has no methods of its own.
 */
using UnityEngine;
using CodeGame;
using CodeGame.Server;
using CodeGame.Server.P2P;
using CodeGame.Server.Match;
using CodeGame.Shared;
using CodeGame.Shared.Map;
using CodeGame.Shared.Object;
using CodeGame.Shared.Core;
using CodeGame.Shared.Collide;

public class SecondBorderLogicControl : BaseUIControl {



    private int mIndexItem = -1;
    private OffsetFadeWindow mFadeWindow;
    [SerializeField]
    protected Vector4 Location;
    [SerializeField]
    protected UIGrid TankGrid;
    [SerializeField]
    protected UIScrollView ScrollView;

    [SerializeField]
    protected PropertyControl PropertyCtr;

    [SerializeField]
    protected BuyTankControl BuyTankCtr;
    
    [SerializeField]
    protected EquipTankControl EquipTankCtr;

    [SerializeField]
    protected TankItemControl TankItemCtr;

    [SerializeField]
    protected StrenthControl StrenthCtr;


    private UIPanel mTankPanel;

    private UICenterOnChild mCenter;

    private TankItem mSelectTank;


    private PartType mTypeView;

    /// <summary>
    /// Public for access from code, but hidden in the Inspector.
    /// </summary>
    [HideInInspector]
    public int View;
}
