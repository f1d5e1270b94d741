/*
 * Draws a tank's four-axis property chart and the quality letter, and highlights the label of the
 * selected part. Set scales move speed, reload, max HP and damage to an 85-unit extent. It does
 * this once from the blueprint config's base values for the MaxValue shape, and once from the
 * tank's current data for the RealValue shape. Clicking a property-name button fires the part
 * selection events for the part encoded in that button's name.
 */
using game_common.net_msg;
using UnityEngine;

//坦克全局属性条界面
public class TankOverviewProperty : MonoBehaviour
{
    [SerializeField]
    private DiamondSprite MaxValue;

    [SerializeField]
    private DiamondSprite RealValue;

    [SerializeField]
    private UILabel[] PropertyText;

    [SerializeField]
    private UILabel TankLevel;

    [SerializeField]
    private GameObject[] ButtonName;

    private TankPartType mType;

    private void Awake()
    {
        foreach (GameObject go in ButtonName)
        {
            // Every name button gets the same handler; the part is recovered from the button's
            // name.
            UIEventListener.Get(go).onClick = OnClickPropertyName;
        }
    }

    private void OnClickPropertyName(GameObject go)
    {
        // The part comes from the GameObject name with "Name" removed, so "Name3" selects part
        // value 3. A name that leaves no integer makes int.Parse throw.
        int index = int.Parse(go.name.Replace("Name", string.Empty));
        TankPartType tank = (TankPartType)index;
        if (tank != mType)
        {
            // The tank selection event carries the part value with PartType.Part, followed by the
            // special-part event.
            Notice.OnSelectTank.Fire((int)tank, PartType.Part);
            Notice.OnSelectSpecialPart.Fire(tank);
        }
    }

    public void Set(Tank tank, TankPartType type)
    {
        TankBlueprintData blueprintData = tank.GetNetObject() as TankBlueprintData;
        // The current values come from TankManager's TankData for the blueprint type. The base
        // values come from the blueprint config for the same type.
        TankData data = TankManager.instance.GetTankByType(blueprintData.type);
        BlueprintTankBaseInfo config = BlueprintTankBaseInfo.ReadConfigItem(blueprintData.type);
        string[] levelInfo;
        //图表靠右 Dx = 85, Dy = 85
        int basicLevel = 0;
        int upgradeLevel = 0;
        // Each axis starts at the full 85-unit extent and is overwritten below with x speed, y
        // reload, z max HP and w damage.
        Vector4 maxV = new Vector4(85f, 85f, 85f, 85f);
        Vector4 realV = new Vector4(85f, 85f, 85f, 85f);

        // Config values are comma-separated strings, and only the second element is used. Taking
        // "x,40" with a maximum of 100: 40 * 85 * 100 / 100 * 0.01 = 34, which is 40% of 85. The
        // 100f and 0.01f cancel out.
        levelInfo = config.SpeedMove.Split(',');
        basicLevel = int.Parse(levelInfo[1]);
        upgradeLevel = data.speed_move;
        maxV.x = (float)(basicLevel * 85 * 100f / GameUtil.MAX_SPEEDMOVE * 0.01f);
        realV.x = (float)(upgradeLevel * 85 * 100f / GameUtil.MAX_SPEEDMOVE * 0.01f);

        levelInfo = config.ReloadCd.Split(',');
        basicLevel = int.Parse(levelInfo[1]);
        upgradeLevel = data.reload_cd;
        maxV.y = (float)(basicLevel * 85 * 100f / GameUtil.MAX_RELOADCD * 0.01f);
        realV.y = (float)(upgradeLevel * 85 * 100f / GameUtil.MAX_RELOADCD * 0.01f);

        levelInfo = config.MaxHp.Split(',');
        basicLevel = int.Parse(levelInfo[1]);
        upgradeLevel = data.maxhp;
        maxV.z = (float)(basicLevel * 85 * 100f / GameUtil.MAX_HP * 0.01f);
        realV.z = (float)(upgradeLevel * 85 * 100f / GameUtil.MAX_HP * 0.01f);

        levelInfo = config.Damage.Split(',');
        basicLevel = int.Parse(levelInfo[1]);
        upgradeLevel = data.damage;
        maxV.w = (float)(basicLevel * 85 * 100f / GameUtil.MAX_DAMAGE * 0.01f);
        realV.w = (float)(upgradeLevel * 85 * 100f / GameUtil.MAX_DAMAGE * 0.01f);

        // MaxValue shows the base profile and RealValue the current one.
        MaxValue.SetRect = maxV;
        RealValue.SetRect = realV;

        // The quality letter is GameUtil.TANK_LEVEL_S indexed by the tank's quality value.
        TankLevel.text = GameUtil.TANK_LEVEL_S[data.quality];

        // The row for the selected part gets the warm color and the other three get blue-grey. Row
        // order is PaoGuan, ZhuangJia, YingQin, PaoTa, so PropertyText needs at least four labels.
        switch (type)
        {
            case TankPartType.PaoGuan:
                PropertyText[0].color = new Color(0.99607843f, 0.74509805f, 0.3254902f);
                PropertyText[1].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                PropertyText[2].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                PropertyText[3].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                break;
            case TankPartType.ZhuangJia:
                PropertyText[0].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                PropertyText[1].color = new Color(0.99607843f, 0.74509805f, 0.3254902f);
                PropertyText[2].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                PropertyText[3].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                break;
            case TankPartType.YingQin:
                PropertyText[0].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                PropertyText[1].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                PropertyText[2].color = new Color(0.99607843f, 0.74509805f, 0.3254902f);
                PropertyText[3].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                break;
            case TankPartType.PaoTa:
                PropertyText[0].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                PropertyText[1].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                PropertyText[2].color = new Color(0.5764706f, 0.79607844f, 0.85490197f);
                PropertyText[3].color = new Color(0.99607843f, 0.74509805f, 0.3254902f);
                break;
            default:
                break;
        }
    }
}
