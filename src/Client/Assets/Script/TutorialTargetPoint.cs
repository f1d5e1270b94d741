/*
 * Bobs the object up and down around its start position: a one-second sine cycle with 0.2 units
 * amplitude, with the timer restarting every second.
 */
using UnityEngine;
/// <summary>
/// 摆动提示
/// </summary>
public class TutorialTargetPoint : MonoBehaviour
{
    Vector3 mDefaultPos;
    Transform mTrans;
    float mTimer ;

	void Start ()
    {
        mTimer = 0;
        mTrans = transform;
        mDefaultPos = mTrans.position;
	}
	
	void Update ()
    {
        mTimer += Time.deltaTime;
        if (mTimer > 1f)
            mTimer = 0;
        float height = Mathf.Sin(360f * mTimer / 1f * Mathf.Deg2Rad) * 0.2f;
        mTrans.position = mDefaultPos + new Vector3(0, height, 0);
	}

}
