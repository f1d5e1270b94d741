/*
 * Fills one stat row of a tank's UI with a name label, two sliders and a number. Each overload
 * reads the tank's comma-separated "low,high" ranges from BlueprintTankBaseInfo and scales values
 * against a GameUtil maximum to get slider fractions. The Garage overload shows the config range
 * itself. The TankData overload shows the tank's current value against the config high value.
 */
using UnityEngine;
using game_common.net_msg;

public class PropertyItem : MonoBehaviour {

    public static string[] PropertyNameIndex = { "攻击", "装甲", "移速", "装弹", "车体转向速度", "炮塔转向速度" };
    /// <summary>
    /// Three integers per row and six rows, one for each entry of PropertyNameIndex.
    /// </summary>
    public static int[,] PropertyColor = { {253, 169, 96 } , { 86, 209,245 }, { 121, 255, 215 },{253, 136, 93 } ,{253, 169,96 }, { 253, 169, 96 } };
    [SerializeField]
    private UILabel Name;
    [SerializeField]
    private UISlider MinValue;
    [SerializeField]
    private UISlider MaxValue;
    [SerializeField]
    private UILabel Value;

    /// <summary>
    /// The values start at 1 because Set subtracts one to index PropertyNameIndex.
    /// </summary>
    public enum PropertyType
    {
        Damage=1,
        MaxHP = 2,
        MoveSpeed = 3,
        ReloadTime = 4,
    }

    /// <summary>
    /// Types outside the four cases leave both sliders at 0 and the label at "0".
    /// </summary>
    public void Set(Garage tank,PropertyType type)
    {
        Name.text = PropertyNameIndex[(int)type-1];
        BlueprintTankBaseInfo tankData = BlueprintTankBaseInfo.ReadConfigItem(tank.Type);
        string[] strs;
       
        float _minValue=0;
        float _maxValue = 0;
        int zhi = 0;
        switch (type)
        {
            case PropertyType.MaxHP:
                strs = tankData.MaxHp.Split(',');
                int maxHP = GameUtil.MAX_HP;
	         // Integer division runs before the float multiply, so the fraction is cut to three
	         // decimals. For example, 450*1000/1500 = 300 gives 0.3f. Any stat above
	         // int.MaxValue/1000 overflows.
	         _minValue= int.Parse(strs[0])*1000/maxHP*0.001f;
                _maxValue = int.Parse(strs[1])*1000 / maxHP * 0.001f;
                zhi = int.Parse(strs[0]);
                break;
            case PropertyType.Damage:
                strs = tankData.Damage.Split(',');
                int maxDamage = GameUtil.MAX_DAMAGE;
	         _minValue= int.Parse(strs[0])*1000/maxDamage*0.001f;
                _maxValue = int.Parse(strs[1])*1000 / maxDamage * 0.001f;
                zhi = int.Parse(strs[0]);
                break;
            case PropertyType.MoveSpeed:
                strs = tankData.SpeedMove.Split(',');
                int maxReloadCd = GameUtil.MAX_SPEEDMOVE;
                _minValue = int.Parse(strs[0]) * 1000 / maxReloadCd * 0.001f;
                _maxValue = int.Parse(strs[1])*1000 / maxReloadCd * 0.001f;
                zhi = int.Parse(strs[0]);
                break;
            case PropertyType.ReloadTime:
                strs = tankData.ReloadCd.Split(',');
                int gamma = GameUtil.MAX_RELOADCD;
                // Reload is inverted so that a shorter cooldown fills more bar. The low end uses
                // the larger cooldown, strs[1]. With gamma 10000 and "2000,5000", min is 0.5 and
                // max is 0.8.
                _minValue = (gamma-int.Parse(strs[1]))*1000/gamma*0.001f;
               _maxValue = (gamma - int.Parse(strs[0]))*1000/ gamma*0.001f;
                // The label shows the inverted value of the slowest reload, not a raw cooldown.
                zhi = gamma-int.Parse(strs[1]);
                break;
        }
        MinValue.value =_minValue;
        MaxValue.value =_maxValue;
        Value.text = zhi.ToString();
    }

   public void Set(TankData tank,PropertyType type)
   {
        this.Name.text = PropertyNameIndex[(int)type-1];
        string[] strs;
        float _minValue = 0;
        float _maxValue = 0;
        int zhi = 0;
        // A null tank still sets the name, but leaves both bars at 0 and the label at "0".
        if (tank != null)
        {
            BlueprintTankBaseInfo tankData = BlueprintTankBaseInfo.ReadConfigItem(tank.type);
            switch (type)
            {
                case PropertyType.MaxHP:
                    strs = tankData.MaxHp.Split(',');
                    int maxHP = GameUtil.MAX_HP;
                    int remaxHP = int.Parse(strs[1]);
                   // The lower bar is this tank's current stat, and the upper bar is the config's
                   // high value (strs[1]).
                   _minValue = tank.maxhp*1000/maxHP*0.001f;
                    _maxValue = remaxHP * 1000/ maxHP * 0.001f;
                    zhi = tank.maxhp;
                    break;
                case PropertyType.Damage:
                    strs = tankData.Damage.Split(',');
                    int maxDamage = GameUtil.MAX_DAMAGE;
                    int reDamage = int.Parse(strs[1]);
                   _minValue = tank.damage*1000/maxDamage*0.001f;
                    _maxValue = reDamage * 1000/ maxDamage * 0.001f;
                    zhi = tank.damage;
                    break;
                case PropertyType.MoveSpeed:
                    strs = tankData.SpeedMove.Split(',');
                    int maxReloadCd = GameUtil.MAX_SPEEDMOVE;
                    int reMoveSpeed = int.Parse(strs[1]);
                    _minValue = tank.speed_move * 1000 / maxReloadCd * 0.001f;
                    _maxValue = reMoveSpeed * 1000/ maxReloadCd * 0.001f;
                    zhi = tank.speed_move;
                    break;
                case PropertyType.ReloadTime:
                    strs = tankData.ReloadCd.Split(',');
                    int gammaReloadCd = GameUtil.MAX_RELOADCD;
                    int zheReloadCd = int.Parse(strs[0]);
                   // The current reload_cd is subtracted from the literal 10000 but divided by
                   // MAX_RELOADCD. strs[0], the shortest cooldown, gives the upper bar.
                   _minValue = (10000 - tank.reload_cd) * 1000 / gammaReloadCd * 0.001f;
                    _maxValue = (10000 - zheReloadCd) * 1000 / gammaReloadCd * 0.001f;
                    zhi = 10000 - tank.reload_cd;
                    break;
            }
        }
       this.MinValue.value =_minValue;
        this.MaxValue.value =_maxValue;
        Value.text = zhi.ToString();
    }
}
