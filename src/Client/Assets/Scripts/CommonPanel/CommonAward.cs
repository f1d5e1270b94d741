/*
 * Plays a queue of reward popups one at a time. Set parses a JSON payload of item and num pairs
 * into mListAward and starts UpdateAndPlayer. That coroutine hides the animated part, waits half a
 * second, pops the first award, draws its icon and count, and plays the animation. When the
 * animation finishes, OnAnimationFinish starts the next round if awards remain; otherwise it hides
 * the panel and clears isShowed.
 */
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonAward : MonoBehaviour
{
    [SerializeField]
    private UISprite ItemIcon;

    [SerializeField]
    private UILabel ItemNum;

    [SerializeField]
    private UIPlayAnimation PlayAnimation;

    [SerializeField]
    private GameObject AnimatorObjec;

    [HideInInspector]
    public GameObject cacheGameObject;

    /// <summary>
    /// First-in, first-out queue of pending awards. It is created on the first non-empty Set, and
    /// later calls append to it, so a new Set while popups are showing extends the queue.
    /// </summary>
    private BetterList<AwardItem> mListAward;

    private bool isShowed = false;

    private void Awake()
    {
        PlayAnimation.onFinished.Add(new EventDelegate(OnAnimationFinish));
        cacheGameObject = gameObject;
    }

    //动画播放完毕后，继续播发后续物品的动画
    private void OnAnimationFinish()
    {
        if (mListAward.size > 0)
        {
            // Uses the same half-second gap before the next award as before the first one.
            StartCoroutine("UpdateAndPlayer", 0.5f);
        }
        else
        {
            NGUITools.SetActive(cacheGameObject, false);
            isShowed = false;
        }
    }

    /// <summary>
    /// True only while a run is in progress and the panel object is active.
    /// </summary>
    public bool IsShow { get { return isShowed && NGUITools.GetActive(cacheGameObject); } }

    public void Set(string data)
    {
        // Cancels any pending delay so that only one coroutine is popping from the queue.
        StopAllCoroutines();
        isShowed = true;
        if (!string.IsNullOrEmpty(data))
        {
            if (mListAward == null)
            {
                mListAward = new BetterList<AwardItem>();
            }
            // Expected shape: {"data":[{"item":1,"num":100},...]}. Item and num go through
            // ToString and int.Parse, so both numeric and numeric-string values work.
            var dicdata = Json.Deserialize(data) as Dictionary<string, object>;
            var listjson = dicdata["data"] as List<object>;
            
            for (int i = 0; i < listjson.Count; i++)
            {
                var dic = listjson[i] as Dictionary<string, object>;
                mListAward.Add(new AwardItem() { Item = int.Parse(dic["item"].ToString()) , Num = int.Parse(dic["num"].ToString()) });
            }
        }
        StartCoroutine("UpdateAndPlayer", 0.5f);
    }

    /// <summary>
    /// 延迟指定秒数后播放下一个物品的动画
    /// </summary>
    private IEnumerator UpdateAndPlayer(float second)
    {
        // Hidden during the gap so the previous award is not visible while waiting.
        NGUITools.SetActive(AnimatorObjec, false);
        yield return new WaitForSeconds(second);
        NGUITools.SetActive(AnimatorObjec, true);
        if (mListAward.size > 0)
        {
            var item = mListAward[0];
            mListAward.RemoveAt(0);

            // The root object is activated here, so the panel appears only when an award is
            // actually drawn.
            NGUITools.SetActive(cacheGameObject, true);
            UpdateData(item);
            // resetOnPlay rewinds the animation so each award plays from the start.
            PlayAnimation.resetOnPlay = true;
            PlayAnimation.Play(true, false);
        }
    }

    private void UpdateData(AwardItem item)
    {
        // Cleared first so an unknown item code leaves no stale icon; the count label keeps its
        // old text in that case.
        ItemIcon.spriteName = string.Empty;
        switch (item.Item)
        {
            case 1:
                ItemIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
                ItemNum.text = "+" + item.Num;
                ItemIcon.spriteName = "BigIcon/GoldIcon";
                ItemIcon.MakePixelPerfect();
                break;
            case 3:
                ItemIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
                ItemNum.text = "+" + item.Num;
                ItemIcon.spriteName = "BigIcon/CoinIcon";
                ItemIcon.MakePixelPerfect();
                break;
            case 2:
                ItemIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
                ItemNum.text = "+" + item.Num;
                ItemIcon.spriteName = "BigIcon/ScoreIcon";
                ItemIcon.MakePixelPerfect();
                break;
            case 4:
                var kCoatInfo = Coats.ReadConfigItem((int)item.Item);
                // For codes 4, 5 and 6, Num is used both as the asset index in the sprite name and
                // as the shown count. Coats up to 28 come from the first coat atlas and higher
                // ones from the second; for example, Num 30 gives Icon/Coat_30 from CoatAtlas2
                // with the label +30.
                if (item.Num <= 28)
                {
                    ItemIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.CoatAtlas);
                }
                else
                {
                    ItemIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.CoatAtlas2);
                }
                ItemIcon.spriteName = "Icon/" + "Coat_" + item.Num;
                ItemIcon.MakePixelPerfect();
                ItemNum.text = "+" + item.Num;
                break;
            case 5:
                ItemIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.CoatAtlas);
                var kSignInfo = Signs.ReadConfigItem((int)item.Item);
                ItemIcon.spriteName = "Icon/" + "Sign_" + item.Num;
                ItemIcon.MakePixelPerfect();
                ItemNum.text = "+" + item.Num;
                break;
            case 6:
                ItemIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
                var kTankInfo = BlueprintTankBaseInfo.ReadConfigItem((int)item.Item);
                ItemIcon.spriteName = "Icon/" + "Tank_" + item.Num;
                ItemIcon.MakePixelPerfect();
                ItemNum.text = "+" + item.Num;
                break;
            case 7:
                ItemIcon.atlas = ProtypePool.instance.GetAtlas(ProtypePool.AtlasType.IconAtlas);
                ItemNum.text = "+" + item.Num;
                ItemIcon.spriteName = "BigIcon/EnergyIcon";
                ItemIcon.MakePixelPerfect();
                break;
            default:
                break;
        }
    }
}
