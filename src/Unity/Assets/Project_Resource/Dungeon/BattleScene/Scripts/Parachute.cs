/*
 * Lowers a pooled parachute model from 10 units above a landing point at dropSpeed units per
 * second, facing the camera's yaw, then despawns it and calls the handler given to StartDrop.
 * DropItem uses it to keep an item hidden until it lands, and ClearDrop lets the owner cancel the
 * callback.
 */
using UnityEngine;

public class Parachute : MonoBehaviour 
{
	public delegate void DropDownHandler();
		
	public Vector3 dropDownPosition;
	public float dropSpeed = 5.0f;
		
	private event DropDownHandler onDropDown;
	
	private Transform mTransform;
	
	private bool isDrop;
	
	void Awake()
	{
		mTransform = transform;
	}
	
	void OnDestroy()
	{
		onDropDown = null;
	}
	
	public void ClearDrop()
	{
		onDropDown = null;
	}
		
	public void StartDrop(Vector3 downPos, DropDownHandler callback)
	{
		gameObject.SetActive(true);
		
		onDropDown = callback;
		dropDownPosition = downPos;
		mTransform.position = dropDownPosition + Vector3.up*10f;
		
		isDrop = true;
				
		GameObject camera = CameraSmoothFollow.GetMainCamera().gameObject;
		mTransform.rotation = Quaternion.Euler(0,camera.transform.eulerAngles.y,0);
		
	}
	
	void dropDown()
	{
		isDrop = false;		
		PoolManager.Instance.DespawnObject(gameObject, false);
		
		if (onDropDown != null)
			onDropDown();
	}
	
	void Update () 
	{
		if (isDrop)
		{
			Vector3 p = mTransform.position;
			p.y -= Time.deltaTime * dropSpeed;
			// At the default 5 units/s the 10-unit fall takes 2 s; the landing check runs before
			// the move, so the model is never placed below the target height.
			if (p.y < dropDownPosition.y)
			{
				dropDown();
			}
			else
			{
				mTransform.position = p;
			}
		}
	}
}
