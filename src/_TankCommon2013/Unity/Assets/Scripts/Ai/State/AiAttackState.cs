/*
 * AI state that turns toward the tank that hit it and shoots until the target is gone, dead,
 * blocked or out of range. Init stores the attacker's player id and sets it as the AI's aimed
 * target. Each Update looks the tank up again by that id, asks the AI controller to turn until the
 * turret points at it, then fires when allowed. Returning null keeps this state, and returning the
 * patrol state ends it.
 */
using System;
using UnityEngine;
using game_common.net_msg;

// AI攻击状态
class AiAttackState : AiState
{
	private uint				m_iHitmanId;		
	private Vector3				m_vHitmanPos;	// 发起攻击者的位置
		
	// 卡同名的武器，参数
	private int					m_iStruggle;	// 被攻击时摆脱的方向（-1 or 1）
	private Vector3				m_vStruggleDir = Vector3.zero;

	public void Init(GameObject gameObject, GameObject hitman)
	{
		TankController tank = hitman.GetComponent<TankController>();		
		m_iHitmanId = tank.PlayerId;
		m_vHitmanPos = hitman.transform.position;
		
		AiTankController ai = gameObject.GetComponent<AiTankController>();
		ai.AimedTarget = hitman;
	}

	public override AiState Update(GameObject gameObject)
	{
		AiTankController ai = gameObject.GetComponent<AiTankController>();
				
		GameObject target = GameController.instance.FindTankObject(m_iHitmanId);
		if (target == null)
			return ai.CreatePatrolState();
		
		// 已经挂了，不要追了
		TankController targetTank = target.GetComponent<TankController>();
		if (targetTank != null && targetTank.isDead == true)
			return ai.CreatePatrolState();
		
		// 目标的方向
		Vector3 targetDir = target.transform.position - gameObject.transform.position;
		targetDir.Normalize();
		
		// tower的方向和目标的方向
		Vector3 towerDir = ai.TankTower.transform.forward;
		float forwardDot = Vector3.Dot(targetDir, towerDir);
		
		// 判断是左边还是右边 Cross(1,0,0),(1,0,0) = (0,0,0) 即相等的时候
		Vector3 d = Vector3.Cross(targetDir, gameObject.transform.forward);
		// 0.999 is about 2.6 degrees. Until the turret is within that angle the tank only turns,
		// left or right by the sign of the y part of the cross product with the hull's forward.
		if (forwardDot < 0.999f)		
		{								
			// 比较塔头和目标方向
			if (d.y > 0)
				ai.UpdateTank(Vector3.left);
			else
				ai.UpdateTank(Vector3.right);						
			
			return null;
		}
		// tower转动完成，目标方位正确
		else
		{
			// 发射
			if (ai.CanFire())
			{
				//射线检测目标点
				//射线需要从敌方炮塔所处的高度上，发射射线到他的目标身上
				int EnemyLayerMask = (1 << 8) | (1 << 13);
				EnemyLayerMask = ~EnemyLayerMask;
				RaycastHit hit;
				Vector3 p = gameObject.transform.position;
				// The ray starts from the tank's position at a fixed height of 0.5 and runs along
				// the full 3D direction to the target.
				p.y = 0.5f;
				if (Physics.Raycast(p, targetDir, out hit, 1000, EnemyLayerMask))
				{																	
					// 被地物到挡住了，停顿一下即可
					if (hit.transform.gameObject != target){
						ai.UpdateTank(Vector3.zero);
						// 连发一次
						if (ai.Fire()){
							return ai.CreatePatrolState();
						}
						return null;
					}	
				}
				else
				{
					// 目标走出攻击范围，停一下即可
					ai.UpdateTank(Vector3.zero);
					if (ai.Fire()){
						return ai.CreatePatrolState();}
					return null;
				}
				
				// 瞄准发射
				ai.Fire();
				ai.UpdateTank(Vector3.zero);
			}
			else
				ai.UpdateTank(Vector3.zero);
		}
						
		return null;
	}
}
