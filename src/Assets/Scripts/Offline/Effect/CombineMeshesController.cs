using UnityEngine;

/// <summary>
/// 控制静态网格的合并
/// </summary>
public class CombineMeshesController : MonoBehaviour {

	/// <summary>
	/// 游戏开始的时候把合并后的瓷砖静态物体放入批处理中
	/// </summary>
	void Start () {
		//静态合并物体
		StaticBatchingUtility.Combine(gameObject);
	}
}
