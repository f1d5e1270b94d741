/*
 * Plays the battle energy cost popup. Set writes the cost, and after half a second the animated
 * part is shown again and played; the whole object then destroys itself ten seconds later. Its
 * fields mirror BattleEnergyBinding with a dynamic_ prefix.
 */
using UnityEngine;
using System.Collections;

public class BattleEnergyDynamicLogic : DynamicComponent
{
    private UILabel dynamic_CostNum;

    private UIPlayAnimation dynamic_PlayAnimation;

    private GameObject dynamic_AnimatorObjec;

    private GameObject cacheGameObject;

    protected void Awake()
    {
        base.Awake();
        cacheGameObject = gameObject;
    }

    public void Set(int cost)
    {
        StopAllCoroutines();
        // A cost of 3 shows "- 3". StopAllCoroutines cancels any pending delay or self-destroy
        // from an earlier call, so repeated calls keep the object alive.
        dynamic_CostNum.text = "- " + cost;
        StartCoroutine("UpdateAndPlayer", 0.5f);
    }

    /// <summary>
    /// 延迟指定秒数后播放消耗动画
    /// </summary>
    private IEnumerator UpdateAndPlayer(float second)
    {
        NGUITools.SetActive(dynamic_AnimatorObjec, false);
        yield return new WaitForSeconds(second);
        NGUITools.SetActive(dynamic_AnimatorObjec, true);
        NGUITools.SetActive(cacheGameObject, true);
        dynamic_PlayAnimation.resetOnPlay = true;
        dynamic_PlayAnimation.Play(true, false);
        StopAllCoroutines();
        StartCoroutine("DestroySelf", 10.0f);
    }

    private IEnumerator DestroySelf(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(cacheGameObject);
    }
}
