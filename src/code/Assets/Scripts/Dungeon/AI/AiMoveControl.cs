/*
 * Turns a target position into a steering command for the tank: Vector3.left or Vector3.right
 * while the body still has to turn toward the target, and Vector3.up once it faces the target
 * closely enough. The target it has already lined up with is remembered, so later calls for that
 * same target return Vector3.up without checking the heading again until the target changes or
 * Reset clears it.
 */
using UnityEngine;

class AiMoveControl
{
    /// <summary>
    /// Target the tank has already lined up with; while it equals the requested target, GetMoveDir
    /// skips every turning check.
    /// </summary>
    private Vector3 m_vTurnTarget = Vector3.zero;
    /// <summary>
    /// Turn command issued for a target not yet locked; zero means no turn is in progress.
    /// </summary>
    private Vector3 m_vLastTurnCmd = Vector3.zero;

    public void Reset()
    {
        m_vTurnTarget = Vector3.zero;
        m_vLastTurnCmd = Vector3.zero;
    }

    public Vector3 GetMoveDir(GameObject gameObject, Vector3 vTarget)
    {
        Vector3 vSelfPos = gameObject.transform.position;
        Vector3 vDir = vTarget - vSelfPos;
        vDir.Normalize();

        // A new target, or one cleared by Reset, goes through the heading check below.
        if (m_vTurnTarget != vTarget)
        {
            if (m_vLastTurnCmd == Vector3.zero)
            {
                float fDot = Vector3.Dot(vDir, gameObject.transform.forward);
                Vector3 vTurnDir = Vector3.Cross(vDir, gameObject.transform.forward);
                // A dot product of 0.99 is roughly 8 degrees off the target direction; inside that
                // cone turning stops and the target is locked.
                if (fDot < 0.99f)
                {
                    if (vTurnDir.y > 0.0f)
                    {
                        m_vLastTurnCmd = Vector3.left;
                    }
                    else
                    {
                        m_vLastTurnCmd = Vector3.right;
                    }
                    return m_vLastTurnCmd;
                }
                else
                {
                    m_vTurnTarget = vTarget;
                    m_vLastTurnCmd = Vector3.zero;
                    return Vector3.up;
                }
            }
            else
            {
                float fDot = Vector3.Dot(vDir, gameObject.transform.forward);
                Vector3 vTurnDir = Vector3.Cross(vDir, gameObject.transform.forward);

                if (fDot < 0.99f)
                {
                    Vector3 vNowCmd;
                    if (vTurnDir.y > 0.0f)
                    {
                        vNowCmd = Vector3.left;
                    }
                    else
                    {
                        vNowCmd = Vector3.right;
                    }
                    // The turn side flipped since the last command, so the heading overshot the
                    // target; the target is locked here instead of returning the opposite turn.
                    if (m_vLastTurnCmd != vNowCmd)
                    {
                        //小范围抖动，马上就转过来了，直接控制方向
                        m_vTurnTarget = vTarget;
                        m_vLastTurnCmd = Vector3.zero;
                    }
                    else
                    {
                        return m_vLastTurnCmd;
                    }
                }
                else
                {
                    m_vTurnTarget = vTarget;
                    m_vLastTurnCmd = Vector3.zero;
                }
            }
        }

        // Reached when the target was already locked or has just been locked by alignment or
        // overshoot.
        return Vector3.up;
    }

}
