using UnityEngine;

/// <summary>
/// 地图上的路点 (tag "RoadPoint"), AI 找路时优先选 Level 小的; 父物体也是路点时沿路走下去
/// </summary>
public class RoadPoint : MonoBehaviour
{
    public int Level;
}
