/*
 * Raises a static event whenever this tank's state changes to dead, so listeners hear of its
 * destruction without needing a reference to it.
 */
using UnityEngine;
using TankShooting;
using FALCON2.TankShooting.TableIndex;

public class FixedTankController : TankController 
{
    public delegate void FixedTankDead();
    public static event FixedTankDead OnFixedTankDead;

    public override void OnStateChange()
    {
        if( StateDead == m_iState )
        {
            if( null != OnFixedTankDead )
                OnFixedTankDead();
        }
    }
}
