/*
 * Scrolls the track material of a child object while a speed is set: StartTrackAnim stores the
 * speed, Update pushes a scroll offset each frame, and StopTrackAnim ends it.
 */
using UnityEngine;

public class DebugTank : MonoBehaviour {

    private MaterialAnimtion mTrackAnim;
    bool mIsTrackAnim;
    float mSpeed;

	public void StartTrackAnim( float speed)
    {
        mIsTrackAnim = true;
        mSpeed = speed;
    }

    public void StopTrackAnim()
    {
        mIsTrackAnim = false;
    }

    void Update()
    {
        if (mIsTrackAnim)
        {
            UpdateTrackAnim(mSpeed, 1);
        }
    }

    private void UpdateTrackAnim(float forwardSpeed , float moveDir)
    {
        // Looked up on first use; when no child has the component, the search repeats every frame.
        if (mTrackAnim == null)
        {
            mTrackAnim = GetComponentInChildren<MaterialAnimtion>();
            if (mTrackAnim != null)
            {
                MeshRenderer renderer = mTrackAnim.GetComponent<MeshRenderer>();
                mTrackAnim.SetMatName(renderer.material.name.ToLower());
            }
        }

        if (mTrackAnim != null)
        {
            // A speed of 0 falls back to 1, so speed 2 with moveDir 1 gives (0, 0.006) and speed 0
            // gives (0, 0.003).
            float mSpeedScale = forwardSpeed != 0.0f ? forwardSpeed : 1.0f;

            mTrackAnim.EnableAnim(true, new Vector2(0, 0.003f * mSpeedScale * moveDir));
        }
    }
}
