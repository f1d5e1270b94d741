/*
 * Attaches this object to the local player's tank. It subscribes to GameController's add event in
 * Start and, for the player's own tank only, parents itself under the tank's CameraTag child with
 * zero local position and rotation.
 */
using game_common.net_msg;
using ProtoBuf.Net;
using UnityEngine;

public class CameraAndGameGlu : MonoBehaviour 
{		
	void Start()
	{	
		GameController.instance.OnAddListener += OnTankAdd;
	}
	
	public void OnTankAdd(bool isMyTank, DungeonPlayerInfo info, GameObject obj)
	{
		if (isMyTank)
		{
			Transform followT = obj.transform.FindChild("CameraTag");
			transform.parent = followT;
			transform.localPosition = Vector3.zero;
			transform.localEulerAngles = Vector3.zero;
		}
	}
}
