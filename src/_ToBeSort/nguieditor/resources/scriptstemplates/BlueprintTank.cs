/*
 * Defines three network message types for tank customization. CoatData and SignData each copy a
 * config item and its Type. PartData picks one of a tank's five part levels by a numeric part type
 * and stores the cost type and tank type with it.
 */
using ProtoBuf.Net;
using game_common.net_msg;

public class CoatData : Msg
{
    public Coats Item;
    public int type;

    public CoatData(Coats coat)
    {
        Item = coat;
        type = coat.Type;
    }
}

public class PartData : Msg
{
    public int Type;
    public int Level;
    public int CostType;
    public int TankType;

    public PartData(int type, TankData tankdata, int cost)
    {
        Type = type;

        // Part types 1 to 5 select the turret, gun, armour, engine or wheel level. Any other
        // value, such as 0 or 6, gives Level 0.
        switch (type)
        {
            case 1:
                Level = tankdata.level_turret;
                break;
            case 2:
                Level = tankdata.level_gun;
                break;
            case 3:
                Level = tankdata.level_armour;
                break;
            case 4:
                Level = tankdata.level_engine;
                break;
            case 5:
                Level = tankdata.level_wheel;
                break;
            default:
                Level = 0;
                break;
        }
        CostType = cost;
        TankType = tankdata.type;
    }
}

public class SignData : Msg
{
    public Signs Item;
    public int type;

    public SignData(Signs item)
    {
        Item = item;
        type = item.Type;
    }
}
