// Stands in for the iTween plug-in: ValueTo tweens a value over "time" (after "delay") on a component added to the
// target, sending "onupdate" each frame and "oncomplete" at the end by SendMessage; Stop removes the tweens.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// ValueTo adds one component per call. Each waits out its delay and eases linearly or
/// quadratically in and out. Every frame it sends the value, either the Vector3 or its x as a
/// float. At the end it removes itself and sends the completion message.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInOutQuad
    }

    private Vector3 mFrom;
    private Vector3 mTo;
    private bool mIsVector;
    private float mTime;
    private float mDelay;
    private float mElapsed;
    private EaseType mEase;
    private string mOnUpdate;
    private GameObject mOnUpdateTarget;
    private string mOnComplete;
    private GameObject mOnCompleteTarget;
    private object mOnCompleteParams;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.mIsVector = args["from"] is Vector3;
        tween.mFrom = ToVector(args["from"]);
        tween.mTo = ToVector(args["to"]);
        tween.mTime = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.mDelay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        // A missing easetype gives easeInOutQuad here, where iTween defaults to easeOutExpo. Only
        // the enum is accepted, not a name given as a string.
        tween.mEase = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeInOutQuad;
        tween.mOnUpdate = args["onupdate"] as string;
        tween.mOnUpdateTarget = args["onupdatetarget"] as GameObject ?? target;
        tween.mOnComplete = args["oncomplete"] as string;
        tween.mOnCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
        tween.mOnCompleteParams = args["oncompleteparams"];
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    private static Vector3 ToVector(object value)
    {
        if (value is Vector3)
        {
            return (Vector3)value;
        }
        return new Vector3(value == null ? 0f : Convert.ToSingle(value), 0f, 0f);
    }

    private void Update()
    {
        mElapsed += Time.deltaTime;
        if (mElapsed < mDelay)
        {
            return;
        }
        float t = mTime <= 0f ? 1f : Mathf.Clamp01((mElapsed - mDelay) / mTime);
        float k = mEase == EaseType.linear ? t : (t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t));
        Vector3 value = mFrom + (mTo - mFrom) * k;
        if (!string.IsNullOrEmpty(mOnUpdate) && mOnUpdateTarget != null)
        {
            if (mIsVector)
            {
                mOnUpdateTarget.SendMessage(mOnUpdate, value, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                mOnUpdateTarget.SendMessage(mOnUpdate, value.x, SendMessageOptions.DontRequireReceiver);
            }
        }
        if (t >= 1f)
        {
            enabled = false;
            Destroy(this);
            if (!string.IsNullOrEmpty(mOnComplete) && mOnCompleteTarget != null)
            {
                if (mOnCompleteParams == null)
                {
                    mOnCompleteTarget.SendMessage(mOnComplete, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    mOnCompleteTarget.SendMessage(mOnComplete, mOnCompleteParams, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
