using UnityEngine;

/// <summary>
/// Obj destroy timer.
/// </summary>
public class ObjDestroyOnTimer : MonoBehaviour {
	//存在时间
	public float existTime = 5.0f;
	//已经经过的时间
	private float mExistTimer = 0.0f;
	
	/// <summary>
	/// Resetting on enable gives a reused object its full lifetime again.
	/// </summary>
	void OnEnable(){
		mExistTimer = 0.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//累加时间
		mExistTimer += Time.deltaTime;
		
		//判断是否应该删除该游戏物体
		if(mExistTimer > existTime){
			Destroy(gameObject);
		}
	}
}
