/*
 * AI state that follows a chain of road points. It drives toward one point and, on arrival within
 * 3 units, moves on to that point's parent when the parent carries a RoadPoint, or starts
 * patrolling otherwise. Each Update checks its exits in a fixed order: arrival, a found item, the
 * run timer running out, then a target from the periodic search. An earlier exit wins over a later
 * one in the same frame. Traffic pauses the tank for 2 s, and being hit switches to the on-hit
 * state.
 */
using System;
using UnityEngine;

class AiOnTheRoadState : AiState
{
	private GameObject		m_kGameObject;
	private GameObject		m_kRoadPoint;		// 路点
	private Vector3			m_vTargetPos;
	private AiMoveControl	m_kMoveCtl = new AiMoveControl();
	private float 			m_fSleepTimer;
	private float 			m_fRunTimer;	// 一定时常后回基地
	private float 			m_fSearchTimer;		// 搜寻目标	
	private float			m_fSearchRange;
	
	public void Init(GameObject gameObject, GameObject roadPoint)
	{
		m_kGameObject = gameObject;
		m_kRoadPoint = roadPoint;
		m_vTargetPos = roadPoint.transform.position;
		
		AiTankController ai = gameObject.GetComponent<AiTankController>();
		
		// Run timer, search interval and search range are drawn once per leg, so each new road
		// point gets fresh random values from the AI's ranges.
		m_fRunTimer = UnityEngine.Random.RandomRange(2f,3f);		
		m_fSearchTimer = UnityEngine.Random.Range(ai.SearchTargetTime.x, ai.SearchTargetTime.y);
		m_fSearchRange = UnityEngine.Random.Range(ai.SearchRange.x, ai.SearchRange.y);
		m_fSleepTimer = 0f;
	}

	public override AiState OnHitted(GameObject gameObject, GameObject hitman)
	{
		AiTankController ai = gameObject.GetComponent<AiTankController>();
		return ai.CreateOnHitState(hitman);
	}

	public override AiState Update(GameObject gameObject)
	{
		AiTankController ai = gameObject.GetComponent<AiTankController>();
		
		// 休眠，不要做任何事情
		if (m_fSleepTimer > 0) {
			m_fSleepTimer -= Time.deltaTime;
			ai.UpdateTank(Vector3.zero);
			return null;			
		}
						
		// 井子走法
		Vector3 kMoveDir = m_kMoveCtl.GetMoveDir(gameObject, m_vTargetPos);
		ai.UpdateTank(kMoveDir);
		
		// debug路径
		Vector3 aiPos = gameObject.transform.position;
		Vector3 deltaToTarget = m_vTargetPos - aiPos;
		Debug.DrawLine(aiPos, m_vTargetPos, Color.yellow);
				
		float dist = deltaToTarget.magnitude;
		// Arrival uses the full 3D distance, height included.
		if (dist < 3)
		{
			if (m_kRoadPoint.transform.parent != null && m_kRoadPoint.transform.parent.GetComponent<RoadPoint>() != null)
			{
				AiOnTheRoadState state = new AiOnTheRoadState();
				state.Init(gameObject, m_kRoadPoint.transform.parent.gameObject);
				return state;
			}
			else
			{
				// 巡逻
				AiPatrolState state = new AiPatrolState();
				state.Init(gameObject);
				return state;
			}
		}
		
		// 寻找道具
		DropItem item = ai.FindItem();
		if (item != null)
		{		
			AiEatItemState state = new AiEatItemState();
			state.Init(gameObject, item);
			return state;
		}
								
		// 一定时间， 返航点
		m_fRunTimer -= Time.deltaTime;
		if (m_fRunTimer < 0)
		{
			AiTakeRestState state = new AiTakeRestState();
			state.Init(gameObject, m_kRoadPoint);
			return state;
		}
		
		// 定时搜寻目标
		m_fSearchTimer -= Time.deltaTime;
		if (m_fSearchTimer < 0)
		{
			// The interval is redrawn after every search, while the range stays fixed for the
			// whole leg.
			m_fSearchTimer = UnityEngine.Random.Range(ai.SearchTargetTime.x, ai.SearchTargetTime.y);
			GameObject target = ai.SearchTarget(m_fSearchRange);
			if (target != null)
			{
				AiAttackState state = new AiAttackState();
				state.Init(gameObject, target);
				return state;
			}
		}
		
		// 遇到堵塞了，停顿2s
		if (ai.CheckTraffic())	
			m_fSleepTimer = 2;
						
		return null;
	}
}
