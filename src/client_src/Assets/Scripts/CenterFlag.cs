/*
 * A spinning center flag with a horizontal radius test, tinted by tank counts. Its material takes
 * the enemy or ally color according to the per-camp tank counts in MsgUpdateBaseRangeInfo
 * messages. Instance is set in Start and cleared in OnDestroy, so it is null before Start has run.
 */
using UnityEngine;

public class CenterFlag : MonoBehaviour 
{	
	private static CenterFlag mInstance;
	
	private Transform mCacheTransform;
	private Material mMaterial;
		
	private float		radius = 30.0f;
	
	public static CenterFlag Instance 
	{
		get { 
			return mInstance;
		}
	}
	
	void Start () 
	{
		mCacheTransform = transform;
		mInstance = this;
		mMaterial = GetComponent<MeshRenderer>().material;
		// Scale is radius / 4, so the 30-unit radius gives a uniform scale of 7.5.
		mCacheTransform.localScale = Vector3.one*(radius/4.0f);
		
		OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgUpdateBaseRangeInfo>(OnGetBaseRangeInfo);
	}
	
	private void OnDestroy()
	{
		if (OzNet.Client.OzTcpClient.instance != null) {
			OzNet.Client.OzTcpClient.instance.RemoveMessageListener<game_common.net_msg.MsgUpdateBaseRangeInfo>(OnGetBaseRangeInfo);
		}
		mInstance = null;
	}
	
	public Transform CacheTransform
	{
		get {
			return mCacheTransform;
		}
	}
	
	public bool EnterCenter (Vector3 pos)
	{
		// Height is flattened to the flag's, so only horizontal distance counts.
		pos.y = mCacheTransform.position.y;
		return Vector3.Distance(pos,mCacheTransform.position) < radius;
	}
	
	void Update () 
	{
		// Spins 10 degrees per second around the vertical axis.
		float delta = Time.deltaTime*10;
		mCacheTransform.Rotate(0,delta,0);
	}
	
	private void OnGetBaseRangeInfo( ProtoBuf.Net.Msg msg, 	ProtoBuf.Net.MsgRouter target)
	{		
		game_common.net_msg.MsgUpdateBaseRangeInfo info = msg as game_common.net_msg.MsgUpdateBaseRangeInfo;
		
		// tanknum is indexed by camp 1 and 2, and the indexes swap for a player not in camp 1.
		// E.g. tanknum[1]=3, tanknum[2]=4 and myCamp 1 gives 4 enemies against 3 allies, so the
		// enemy color; a tie keeps the ally color.
		int allynum = PlayerData.instance.myCamp == 1 ? info.tanknum[1] : info.tanknum[2];
		int enemynum = PlayerData.instance.myCamp == 1 ? info.tanknum[2] : info.tanknum[1];
		
		if(enemynum > allynum)
		{
			mMaterial.SetColor("_Color",GameUtil.ColorEnemy);
		}
		else
		{
			mMaterial.SetColor("_Color",GameUtil.ColorAlly);
		}
	}
}
