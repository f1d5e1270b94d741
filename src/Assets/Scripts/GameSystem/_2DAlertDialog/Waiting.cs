/*
 * Spins the object every frame at rotationsPerSecond turns per second about each axis.
 */
using UnityEngine;

public class Waiting : MonoBehaviour {
    public bool ignoreTimeScale;
    private Transform mTrans;
    public Vector3 rotationsPerSecond = new Vector3( 0.0f , 0.1f , 0.0f );
	// Use this for initialization
    void Start()
    {
        mTrans = transform;
    }
	// Update is called once per frame
	void Update () {
        // RealTime.deltaTime keeps it spinning when Time.timeScale is 0.
        ApplyDelta(ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime);
	}

    public void  ApplyDelta( float delta )
    {
        // Turns become degrees: 0.1 turns/s over a 0.02 s frame gives 0.72 degrees.
        delta *= 360f;
        Quaternion quaternion = Quaternion.Euler( rotationsPerSecond * delta );
        mTrans.rotation = mTrans.rotation * quaternion;
        
    }
}
