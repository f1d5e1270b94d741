/*
 * Caches its own GameObject and the AssemblyManager singleton on wake; Start does nothing.
 */
using UnityEngine;

public class DynamicMount : MonoBehaviour
{
    GameObject mCacheObje;

	AssemblyManager assemblyMrg;

	void Awake() 
	{
		mCacheObje = gameObject;
		
		assemblyMrg = AssemblyManager.Instance;
	}

	void Start() 
	{
	}
}
