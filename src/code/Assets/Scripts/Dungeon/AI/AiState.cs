/*
 * Tank AI states ticked once per update: each state's Update and OnHitted return null to keep
 * running, or a new, already initialised state that replaces it. AiPatrolState alternates random
 * run and idle periods, steering toward distant open points found by casting rays around the tank.
 * AiTakeRestState holds still before heading back to a road point. Both states check for nearby
 * drop items before enemies, so an item wins over starting an attack on the same tick. Timers
 * count down with Time.deltaTime and are redrawn with Random.Range from the controller's min/max
 * pairs.
 */
using UnityEngine;
using System;


public class AiState
{
    /// <summary>
    /// Cached on first read from the runtime type name, so subclasses need not set it.
    /// </summary>
    private String strStateName;
    public String StateName
    {
        get
        {
            if (strStateName == null)
            {
                strStateName = this.GetType().ToString();
            }
            return strStateName;
        }
    }
    /// <summary>
    /// Returning null means stay in this state; any other value becomes the controller's current
    /// state.
    /// </summary>
    public virtual AiState Update(GameObject gameObject)
    {
        return null;
    }
    public virtual AiState OnHitted(GameObject gameObject, GameObject hitman) { return null; }

}

//死亡状态
class AiDeadState : AiState
{
    public AiDeadState()
    {

    }
    /// <summary>
    /// Clears the aim and sends a stop command every tick; because OnHitted also returns null, a
    /// hit never moves a dead tank into another state.
    /// </summary>
    public override AiState Update(GameObject gameObject)
    {
        AiTankController ai = gameObject.GetComponent<AiTankController>();
        ai.AimedTarget = null;
        ai.UpdateTank(Vector3.zero);
        return null;
    }
    public override AiState OnHitted(GameObject gameObject, GameObject hitman)
    {
        return null;
    }
}

//巡逻状态
class AiPatrolState : AiState
{
    /// <summary>
    /// Current destination, and the clear distance FindWay measured toward it.
    /// </summary>
    private Vector3 m_vTargetPos = Vector3.zero;
    private Vector3 m_vTargetStart = Vector3.zero;
    private float m_fLen = 0.0f;
    /// <summary>
    /// Seconds since the last random long-range re-evaluation in Think.
    /// </summary>
    private float m_fFindTime = 0.0f;
    /// <summary>
    /// Each patrol state owns its move controller, so its turn lock starts empty.
    /// </summary>
    AiMoveControl m_kMoveCtl = new AiMoveControl();
    Vector3 m_vStruggleDir = Vector3.zero;

    float m_fBodyWidth = 0.0f;
    float m_fBodyHeight = 0.0f;


    /// <summary>
    /// Drawn once in Init; a value of zero or less turns off enemy searching in Update.
    /// </summary>
    private float m_fSearchRange = 0.0f;
    private int m_iStruggle = 0;

    private float m_fSearchTimer = 0.0f;
    /// <summary>
    /// Run and idle timers alternate: while m_fRunTimer is positive the tank moves, otherwise
    /// m_fIdelTimer counts down the pause.
    /// </summary>
    private float m_fRunTimer = 0.0f;
    private float m_fIdelTimer = 0.0f;

    private float m_fTurnTimer = 0.0f;

    public AiPatrolState()
    {

    }

    /// <summary>
    /// Must be called before the first Update: it copies the body size, picks a first destination
    /// in any direction and draws the search range and timers.
    /// </summary>
    public void Init(GameObject gameObject)
    {
        AiTankController ai = gameObject.GetComponent<AiTankController>();
        m_fBodyWidth = ai.BodyWith;
        m_fBodyHeight = ai.BodyHeight;
        // A zero except direction skips no heading, and a minimum of 0 accepts any clear distance.
        FindWay(gameObject, Vector3.zero, 0.0f, out m_fLen, out m_vTargetPos);
        m_fFindTime = 0.0f;

        m_fSearchRange = UnityEngine.Random.Range(ai.SearchRange.x, ai.SearchRange.y);
        m_fSearchTimer = UnityEngine.Random.Range(ai.SearchTargetTime.x, ai.SearchTargetTime.y);
        m_fRunTimer = UnityEngine.Random.Range(ai.RunTime.x, ai.RunTime.y);

        ai.AimedTarget = null;


        // The first forced reset of the move controller comes after one second.
        m_fTurnTimer = 1.0f;
    }

    //找到一条路
    void FindWay(GameObject gameObject,Vector3 vExceptDir, float fMinDistance, out float fDistance, out Vector3 vHitPos)
    {
        // Samples eight headings 45 degrees apart by actually rotating the transform, starting
        // from the current forward, then the four world axes. Headings nearly opposite vExceptDir
        // (dot below -0.9) are skipped. Only a clear distance above fMinDistance replaces the
        // result, so callers compare fDistance with their minimum to tell whether anything was
        // found.
        AiTankController effectAi = gameObject.GetComponent<AiTankController>();

        Transform transform = gameObject.transform;
        Vector3 vOldPos = transform.position;
        Vector3 vOldDir = transform.forward;

        fDistance = fMinDistance;
        vHitPos = Vector3.zero;
        int nDirCount = 8;
        float fStep = 360.0f / nDirCount;
        for (int i = 0; i < nDirCount; ++i)
        {
            if (i > 0)
            {
                // Rotations accumulate, so after the loop the transform has turned 315 degrees;
                // the original facing is restored below.
                transform.Rotate(0.0f, fStep, 0.0f);
            }
            Vector3 vCheckDir = transform.forward;
            if (Vector3.Dot(vCheckDir, vExceptDir) < -0.9f) continue;

            float fLen = effectAi.CheckDir(vCheckDir);
            if (fLen > fDistance)
            {
                fDistance = fLen;
                // The destination is where the clear ray stops, measured out from the tank's
                // position.
                vHitPos = transform.position + vCheckDir * fDistance;
            }
        }

        Vector3[] dirs ={ Vector3.forward, Vector3.back, Vector3.left, Vector3.right };
        for (int i = 0; i < 4; ++i)
        {
            Vector3 vCheckDir = dirs[i];
            if (Vector3.Dot(vCheckDir, vExceptDir) < -0.9f) continue;
            float fLen = effectAi.CheckDir(vCheckDir);
            if (fLen > fDistance)
            {
                fDistance = fLen;
                vHitPos = transform.position + vCheckDir * fDistance;
            }
        }


        transform.position = vOldPos;
        transform.forward = vOldDir;
        // Keeps the destination at the tank's own height so the distances in Think stay
        // horizontal.
        vHitPos.y = transform.position.y;
        m_vTargetStart = transform.position;
    }

    /// <summary>
    /// Returns this tick's steering command. Near the destination a new one is sought that does not
    /// point back away from it: under 10 units it needs over 10 units of clear space, under 15
    /// units over 15. At 12 units, for example, the first check is skipped and FindWay must find
    /// over 15. Failing both, every 10 seconds there is a 60% chance of looking for a stretch over
    /// 40 units.
    /// </summary>
    Vector3 Think(GameObject gameObject)
    {
        Vector3 vSelfPos = gameObject.transform.position;
        Vector3 vSelfToTargetDir = m_vTargetPos - vSelfPos;
        float fDistance = vSelfToTargetDir.magnitude;
        vSelfToTargetDir.Normalize();

        Debug.DrawLine(vSelfPos, m_vTargetPos, Color.green);

        // Called before any retarget because GetMoveDir updates the controller's lock; when a new
        // target is picked below, it is called again with that target.
        Vector3 vMoveDir =   m_kMoveCtl.GetMoveDir(gameObject, m_vTargetPos);

        if (fDistance < 10.0f)
        {
            float distance = 0.0f;
            Vector3 vHitPos = Vector3.zero;
            FindWay(gameObject, vSelfToTargetDir, 10.0f, out distance, out vHitPos);
            if (distance > 10.0f)
            {
                m_fLen = distance;
                m_vTargetPos = vHitPos;
                return m_kMoveCtl.GetMoveDir(gameObject, m_vTargetPos);
            }
        }


        if (fDistance < 15.0f)
        {
            float distance = 0.0f;
            Vector3 vHitPos = Vector3.zero;
            FindWay(gameObject, vSelfToTargetDir, 15.0f, out distance, out vHitPos);
            if (distance > 15.0f)
            {
                m_fLen = distance;
                m_vTargetPos = vHitPos;
                return m_kMoveCtl.GetMoveDir(gameObject, m_vTargetPos);
            }
        }

        //2 / 1 最多的10秒重新评估一次
        bool bFind = false;
        m_fFindTime += Time.deltaTime;
        if (m_fFindTime > 10.0f)
        {
            m_fFindTime = 0.0f;

            float fRange = UnityEngine.Random.Range(0.0f, 1.0f);
            if (fRange < 0.6f)
            {
                bFind = true;
            }
        }

        if (bFind == true)
        {
            float distance = 0.0f;
            Vector3 vHitPos = Vector3.zero;
            FindWay(gameObject, vSelfToTargetDir, 40.0f, out distance, out vHitPos);
            if (distance > 40.0f)
            {
                m_fLen = distance;
                m_vTargetPos = vHitPos;
                return m_kMoveCtl.GetMoveDir(gameObject, m_vTargetPos);
            }
        }
        return vMoveDir;
    }
     
    private void BeginRun(GameObject gameObject)
    {
        m_kMoveCtl.Reset();
        AiTankController effectAi = gameObject.GetComponent<AiTankController>();
        float distance = effectAi.CheckDir(gameObject.transform.forward);
        if (distance < 10.0f)
        {
            Vector3 hit;
            FindWay(gameObject, gameObject.transform.forward, 11.0f, out distance, out hit);
            m_fLen = distance;
            m_vTargetPos = hit;
        }
    }
    
    /// <summary>
    /// Each tick: reset the turn lock once a second, run or idle, then look for items and finally
    /// enemies; the first non-null result replaces this state.
    /// </summary>
    public override AiState Update(GameObject gameObject)
    {
        AiTankController ai = gameObject.GetComponent<AiTankController>();
        m_fTurnTimer -= Time.deltaTime;
        if (m_fTurnTimer < 0.0f)
        {
            m_fTurnTimer = 1.0f;
            // Clearing the lock makes GetMoveDir check the heading toward a locked target again.
            m_kMoveCtl.Reset();
        }

        if (m_fRunTimer > 0.0f)
        {
            m_fRunTimer -= Time.deltaTime;
            // The tick that takes the run timer below zero still moves; idling starts on the next
            // tick.
            if (m_fRunTimer < 0.0f)
            {
                m_fIdelTimer = UnityEngine.Random.Range(ai.IdleTime.x, ai.IdleTime.y);
            }

            Vector3 vCmd = Think(gameObject);
            ai.UpdateTank(vCmd);           
        }
        else 
        {
            m_fIdelTimer -= Time.deltaTime;
            if (m_fIdelTimer < 0.0f)
            {
                m_fRunTimer = UnityEngine.Random.Range(ai.RunTime.x, ai.RunTime.y);


                //下次运行的时候看看距离如何 如果较远 就回去
                BattleType eType = DungeonManager.instance.BattleType;
                // In team battles, a tank more than 50 units from the road centre switches to
                // following a reachable road point; this return skips the stop command below for
                // this tick.
                if (eType == BattleType.TEAM)
                {
                    Vector3 vEndPoint = GameController.instance.RoadCenter;
                    Vector3 vSelfPoint = gameObject.transform.position;
                    float fDist = (vEndPoint - vSelfPoint).magnitude;
                    if (fDist > 50.0f)
                    {
                        AiTankController aiCtl = gameObject.GetComponent<AiTankController>();
                        GameObject roadPoint = aiCtl.FindRoad();
                        if (roadPoint != null)
                        {
                            AiOnTheRoadState state = new AiOnTheRoadState();
                            state.Init(gameObject, roadPoint);
                            return state;
                        }
                    }
                }
                

                // BeginRun re-picks a destination when less than 10 units are clear ahead,
                // ignoring headings nearly opposite the current facing.
                BeginRun(gameObject);
            }
            ai.UpdateTank(Vector3.zero);
        }

        // Runs every tick, whether running or idle, before the enemy search.
        DropItem item = ai.FindItem();
        if (item != null)
        {
            AiEatItemState ate = new AiEatItemState();
            ate.Init(gameObject, item);
            return ate;
        }

        if (m_fSearchRange > 0.0f)
        {
            m_fSearchTimer -= Time.deltaTime;
            if (m_fSearchTimer < 0.0f)
            {
                m_fSearchTimer = UnityEngine.Random.Range(ai.SearchTargetTime.x, ai.SearchTargetTime.y);
                // SearchTarget returns only a tank in direct line of sight, so a failed search
                // waits for the next timer.
                GameObject enemy = ai.SearchTarget(m_fSearchRange);
                if (enemy != null)
                {
                    AiAttackState attack = new AiAttackState();
                    attack.Init(gameObject, enemy);
                    return attack;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Delegates to the controller, which returns null for an attacker of the same nonzero camp.
    /// </summary>
    public override AiState OnHitted(GameObject gameObject, GameObject hitman)
    {
        AiTankController ai = gameObject.GetComponent<AiTankController>();
        return ai.CreateOnHitState(hitman);
    }

}


//休息状态
class AiTakeRestState : AiState
{
    /// <summary>
    /// Road point to resume once the rest ends.
    /// </summary>
    private GameObject m_kRoadPoint = null;
    private float m_fRestTimer = 0.0f;

    public AiTakeRestState()
    {

    }
    /// <summary>
    /// The rest lasts 1 to 2 seconds.
    /// </summary>
    public void Init(GameObject gameObject, GameObject roadPoint)
    {
        m_kRoadPoint = roadPoint;
        m_fRestTimer = UnityEngine.Random.RandomRange(1.0f, 2.0f);
        AiTankController ai = gameObject.GetComponent<AiTankController>();
    }
    public override AiState OnHitted(GameObject gameObject, GameObject hitman)
    {
        AiTankController ai = gameObject.GetComponent<AiTankController>();
        return ai.CreateOnHitState(hitman);
    }
    /// <summary>
    /// Stops the tank every tick. After the rest it attacks a visible enemy if one is found;
    /// otherwise it returns to the stored road point when CheckPath finds it clear, looks for
    /// another road point when not, and patrols when none is reachable.
    /// </summary>
    public override AiState Update(GameObject gameObject)
    {
        AiTankController self = gameObject.GetComponent<AiTankController>();
        self.UpdateTank(Vector3.zero);

        DropItem item = self.FindItem();
        if (item != null)
        {
            AiEatItemState ate = new AiEatItemState();
            ate.Init(gameObject, item);
            return ate;
        }

        m_fRestTimer -= Time.deltaTime;
        if (m_fRestTimer < 0.0f)
        {
            // Uses the upper bound of SearchRange rather than a random draw.
            GameObject enemy = self.SearchTarget(self.SearchRange.y);
            if (enemy != null)
            {
                AiAttackState attack = new AiAttackState();
                attack.Init(gameObject, enemy);
                return attack;
            }

            if (self.CheckPath(m_kRoadPoint.transform.position) == false)
            {
                AiTankController ai = gameObject.GetComponent<AiTankController>();
                GameObject roadPoint = ai.FindRoad();
                if (roadPoint == null)
                {
                    //找不到马路 唯有巡逻哇
                    AiPatrolState patrol = new AiPatrolState();
                    patrol.Init(gameObject);
                    return patrol;
                }
                else
                {
                    AiOnTheRoadState onRoad = new AiOnTheRoadState();
                    onRoad.Init(gameObject, roadPoint);
                    return onRoad;
                }
            }

            AiOnTheRoadState state = new AiOnTheRoadState();
            state.Init(gameObject, m_kRoadPoint);
            return state;
        }
        return null;
    }
}
