using UnityEngine;

/// <summary>
/// 军阶等级次要属性
/// </summary>
public class MilitarySubPropertyDynamic : DynamicComponent
{
	
}
