/*
 * AI state that drives the tank to a dropped item's position until the item is gone. Update moves
 * through AiMoveControl each frame, and every second it resets the move control and rechecks the
 * path. It falls back to patrol when the path fails or DungeonManager no longer knows the item id,
 * and pauses 2 s on traffic. Being hit switches to the on-hit state.
 */
using UnityEngine;
using game_common.net_msg;

// AI吃道具
class AiEatItemState : AiState
{
	private uint m_iItemId;
	private Vector3 m_vTargetPos;	// 目标点
	private float m_fTurnTimer;	
	private float m_fSleepTimer;	// 休眠，避免多AI相撞	
	private AiMoveControl m_kMoveCtl = new AiMoveControl();

	public void Init(GameObject gameObject, DropItem item)
	{
		AiTankController ai = gameObject.GetComponent<AiTankController>();
		
		// Only the position and id are kept, so removal of the item is detected through
		// DungeonManager by id rather than through the DropItem.
		m_vTargetPos = item.transform.position;
		m_iItemId = item.data.id;
		
		// 定时调整的参数
		m_fTurnTimer = 1f;
				
		// 停留时间
		m_fSleepTimer = 0f;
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
		Debug.DrawLine(aiPos, m_vTargetPos, Color.red);
		
		// 定时刷新参数
		m_fTurnTimer -= Time.deltaTime;
		if (m_fTurnTimer < 0)
		{
			m_kMoveCtl.Reset();
			m_fTurnTimer = 1f;
			if (!ai.CheckPath(m_vTargetPos))
				return ai.CreatePatrolState();
		}
		
		// 已经被拿走了？
		PickItemInfo	item = (PickItemInfo)DungeonManager.instance.GetItem(m_iItemId);
		if (item == null)
			return ai.CreatePatrolState();
		
		// 遇到堵塞了，停顿2s
		if (ai.CheckTraffic())	
			m_fSleepTimer = 2;		

		return null;
	}
	
	public override AiState OnHitted(GameObject gameObject, GameObject hitman)
	{
		AiTankController ai = gameObject.GetComponent<AiTankController>();
		return ai.CreateOnHitState(hitman);
	}
}
