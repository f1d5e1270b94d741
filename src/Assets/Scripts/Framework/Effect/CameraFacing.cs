using UnityEngine;

public class CameraFacing : MonoBehaviour
{

	private Camera mCamera;

	// Use this for initialization
	void Start()
	{
		mCamera = CameraSmoothFollow.GetMainCamera();
	}

	// Update is called once per frame
	void Update()
	{
		Vector3 targetUp = mCamera.transform.rotation * Vector3.up;

		// Uses the camera's rotation, not its position, so facing stays parallel to the view
		// without rolling.
		transform.LookAt(transform.position + mCamera.transform.rotation * Vector3.back, targetUp);
	}
}
