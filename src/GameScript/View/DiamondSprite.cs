using UnityEngine;

/// <summary>
/// 四轴雷达图 (TankOverviewProperty): x=速度 y=装填 z=血量 w=伤害, 85 为满
/// </summary>
public class DiamondSprite : UIWidget
{
    public Vector4 Rect;

    public Vector4 SetRect
    {
        set { Rect = value; }
    }
}
