/*
 * Moves a set of tip transforms under the guide manager's parent while one guide step runs, then
 * puts them back when that step completes. Both directions are driven by Notice step events.
 * Parents are stored in mOriginPrarent and read back by index, so it pairs with TipObject, TipPosi
 * and TipOrginPosi by position.
 */
using UnityEngine;

public class NewPlayerGuideLoginc : MonoBehaviour {
    /// <summary>
    /// Offset applied to the local y read after a reparent when no explicit positions are set: the
    /// step adds it and completion subtracts it, so y 120 becomes -2880.
    /// </summary>
    private const int DIFF_Y = -3000;

    [SerializeField]
    Transform[] TipObject;

    [SerializeField]
    Vector3[] TipPosi;

    [SerializeField]
    int TipStep;

    [SerializeField]
    Vector3[] TipOrginPosi;

    BetterList<Transform> mOriginPrarent;
    void Awake() {
        // Listening in Awake and releasing in OnDestroy ties both handlers to this object's
        // lifetime.
        Notice.OnResponseGuideStep.Listen(OnResponseGuideStep);
        Notice.OnResponseGuildStepComplete.Listen(OnResponseGuideStepComplete);
        mOriginPrarent = new BetterList<Transform>();
    }

    void OnDestroy() {
        Notice.OnResponseGuideStep.Release(OnResponseGuideStep);
        Notice.OnResponseGuildStepComplete.Release(OnResponseGuideStepComplete);
        mOriginPrarent = null;
    }

    void OnResponseGuideStep(int step) {
        if (step == TipStep) {
            Vector3 localPosi = Vector3.zero;
            int i = 0;
            foreach (Transform trans in TipObject) {
                // Every tip's parent is recorded, even one already under ParentTrans, so index i
                // stays aligned with TipObject.
                mOriginPrarent.Add(trans.parent);
                if (trans.parent != NewPlayerGuideManager.instance.ParentTrans) {
                    // The tip is hidden during the reparent and shown again before its position is
                    // set.
                    NGUITools.SetActive(trans.gameObject, false);
                    trans.parent = NewPlayerGuideManager.instance.ParentTrans;
                    if (TipPosi != null && TipPosi.Length > 0) {
                        localPosi = TipPosi[i];
                    }
                    else {
                        localPosi = trans.localPosition;
                        localPosi.y += DIFF_Y;
                    }
                    NGUITools.SetActive(trans.gameObject, true);
                    trans.localPosition = localPosi;
                }
                i++;
            }
        }
    }

    void OnResponseGuideStepComplete(int step) {
        if (step == TipStep) {
            Vector3 localPosi = Vector3.zero;
            Transform origitnParent = null;
            int i = 0;

            // Nothing is restored if no step event has recorded parents yet.
            if (mOriginPrarent.size == 0) {
                return;
            }

            foreach (Transform trans in TipObject) {
                origitnParent = mOriginPrarent[i];
                if (trans.parent != origitnParent) {
                    trans.parent = origitnParent;
                    if (TipPosi != null && TipOrginPosi.Length > 0) {
                        localPosi = TipOrginPosi[i];
                    }
                    else {
                        localPosi = trans.localPosition;
                        localPosi.y -= DIFF_Y;
                    }
                    trans.localPosition = localPosi;
                }
                i++;
            }
        }
    }
}
