/// <summary>
/// 对象池中的物体类型 (PoolManager.SpawnObject)
/// </summary>
public enum PoolObjectType
{
	/// <summary>
	/// No values are given, so members are numbered in order from 0, and inserting one shifts every
	/// later number.
	/// </summary>
	HitEffect,
	Bullet,
	FireEffect,
	DestroyEffectFire,
	DestroyEffectWood,
	DestroyEffectSmoke,
	DestroyEffectWater,
	Parachute,
	AirPlane,
	TreeDownEffect,
	KillEffect,
	BuffInvincible,
	DestroyTankEffect,
	BattleAlertIconSprite,
	DropItemEffect,
	FallDownTree,
	FallDownTree13,
	FallDownTree16,
	TreeDownLeafEffect,
	CriticalText,
	DodgeText,
}
