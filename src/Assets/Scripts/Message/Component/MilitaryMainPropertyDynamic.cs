using UnityEngine;

/// <summary>
/// 军阶等级主属性
/// </summary>
public class MilitaryMainPropertyDynamic : DynamicComponent
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}	
}
