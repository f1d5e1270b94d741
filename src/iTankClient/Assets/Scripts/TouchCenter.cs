/*
 * Turns NGUI press and drag events on this object into onPress and onDrag callbacks. It records
 * where the press started, where it ended and where it was last dragged, in UI camera world space.
 * A press is reported only after Update has counted COMFIRM_TIME of holding, and a release is
 * reported only for a press that was reported. The static instance is found or created on demand
 * and survives scene loads.
 */
using UnityEngine;

[AddComponentMenu("UI/TouchCenter")]
public class TouchCenter : MonoBehaviour
{
	/// <summary>
	/// Example: a frame time of 0.016 is already above 0.001, so the press is confirmed on the
	/// first Update after it.
	/// </summary>
	const float COMFIRM_TIME = 0.001f;
	
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	
	private static TouchCenter mInstance = null;
	
	[HideInInspector]
	public Vector2 touchPointPress;

	[HideInInspector]
	public Vector2 touchPointUnpress;

	[HideInInspector]
	public Vector2 touchPointDrag;

	[HideInInspector]
	public float touchDragAngle;

	private bool bPressed = false;

	private float timestamp = 0;
	
	public object parameter;
	
	public VoidDelegate onClick;
	
	public BoolDelegate onPress;
	
	public VectorDelegate onDrag;

	/// <summary>
	/// test iff an instance of the TouchCenter exists
	/// </summary>
	public static bool isActive
	{
		get
		{
			return mInstance != null;
		}
	}


	/// <summary>
	/// Acccess point to the singleton TouchCenter
	/// </summary>
	public static TouchCenter instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = FindObjectOfType (typeof(TouchCenter)) as TouchCenter;
				
				if(mInstance == null)
				{
					GameObject go = new GameObject ("_TouchCenter");
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<TouchCenter>();
				}
			}
			return mInstance;
		}
	}

	void Update()
	{
		// Counts only while the press is held and not yet confirmed. The ComfirmPress call in the
		// frame that crosses the threshold fires onPress(true) once, and later frames skip it.
		if(bPressed && timestamp < COMFIRM_TIME)
		{
			timestamp += Time.deltaTime;
			ComfirmPress();
		}
	}
	
	void Awake ()
	{
		if (mInstance == null)
		{
			mInstance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	
	void OnDestroy()
	{
		// Clearing the field lets the instance getter find or create a new instance later.
		mInstance = null;
	}

	void OnEnable ()
	{
		if (mInstance == null)
		{
			mInstance = this;
		}
	}

	private void ComfirmPress()
	{
		if(timestamp >= COMFIRM_TIME)
		{
			if (onPress != null) onPress(gameObject, bPressed);
		}
	}
	
	private void OnPress (bool isPressed)
	{
        // Repeated press or release events that don't change bPressed are ignored. A new press
        // resets timestamp so that Update starts counting again.
        if(isPressed && !bPressed)
        {
            bPressed = isPressed;
            touchPointPress = UICamera.mainCamera.ScreenToWorldPoint(UICamera.lastTouchPosition);
            timestamp = 0;
        }
        else if(!isPressed && bPressed)
        {
            bPressed = isPressed;
            touchPointUnpress = UICamera.mainCamera.ScreenToWorldPoint(UICamera.lastTouchPosition);
            // A release that comes before the press was confirmed is dropped without calling
            // onPress.
            if(timestamp >= COMFIRM_TIME)
            {
                if (onPress != null) onPress(gameObject, isPressed);
            }
        }
	}
	
	private void OnDrag (Vector2 delta)
	{
		// The drag point is updated on every drag, but the angle and callback wait for a confirmed
		// press.
		touchPointDrag = UICamera.mainCamera.ScreenToWorldPoint(UICamera.lastTouchPosition);
        if(bPressed && timestamp >= COMFIRM_TIME)
		{
			// The angle in radians, from 0 to π, between the press and drag points, each treated
			// as a vector from the world origin. If either point is at the origin, the division by
			// zero gives NaN.
			touchDragAngle = Mathf.Acos(Vector2.Dot(touchPointPress, touchPointDrag) / (touchPointDrag.magnitude * touchPointPress.magnitude));
            if(onDrag != null)
            onDrag(gameObject, delta);
		}
	}
}
