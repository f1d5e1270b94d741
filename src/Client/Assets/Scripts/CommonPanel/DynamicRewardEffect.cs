/*
 * Flies small reward icons from a world point to the matching on-screen target for gold, coin,
 * score or energy. A singleton, found or created on demand, owns the target transforms and the
 * Parent the icons are placed under. FireGoldIconEffect instantiates iNum icons and builds a
 * per-icon AnimationClip that curves localPosition toward the target while shrinking. It then
 * hands the batch to OnFlyItemEnd, which destroys them all after two seconds.
 */
using UnityEngine;
using System.Collections;

public class DynamicRewardEffect : MonoBehaviour
{
    private static DynamicRewardEffect mInstance;

    /// <summary>
    /// Looks for an existing component first. If there is none, it creates a persistent object;
    /// AddComponent runs Awake at once, which stores the new component in mInstance before it is
    /// returned.
    /// </summary>
    public static DynamicRewardEffect instatnce
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<DynamicRewardEffect>();
            }
            if (mInstance == null)
            {
                GameObject Flyeffect = new GameObject("_DynamicRewardEffect");
                DontDestroyOnLoad(Flyeffect);
                Flyeffect.AddComponent<DynamicRewardEffect>();
            }
            return mInstance;
        }
    }

    //金币
    [SerializeField]
    private Transform Gold;

    //钻石
    [SerializeField]
    private Transform Coin;

    //荣誉
    [SerializeField]
    private Transform Score;

    //体力
    [SerializeField]
    private Transform Energy;

    [SerializeField]
    private Transform Parent;

    /// <summary>
    /// Indexed by (int)EffectType, so the order must match the enum: 1 gold, 2 score, 3 coin, 4
    /// energy; slot 0 is unused.
    /// </summary>
    private string[] TypeName = { string.Empty, "Task/GoldIcon2", "Task/ScoreIcon", "Task/CoinIcon", "Common/Energy" };

    public enum EffectType
    {
        Gold = 1,
        Score = 2,
        Coin = 3,
        Energy = 4
    }

    private void Awake()
    {
        // Only the first instance registers itself and survives scene loads.
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    private void OnDestroy()
    {
        // Clearing the static lets the getter find or create a replacement later.
        mInstance = null;
    }

    private void OnEnable()
    {
        // A re-enabled instance takes the slot back if it was cleared.
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    /// <summary>
    /// 放出小粒金币
    /// </summary>
    public void FireGoldIconEffect(EffectType type, Vector3 from, int iNum = 1)
	{
        BetterList<GameObject> arrGldItem = new BetterList<GameObject>();

        for (int i = 0; i < iNum; ++i)
        {
            // Each icon gets its own slice of the circle: with iNum 4, icon 1 draws its angle
            // between 90 and 180.
            float angle = Random.Range(i * 360f / iNum, (i + 1) * 360f / iNum);

            float range = Random.Range(0, 40);

            GameObject kLittleGoldItem = (GameObject)GameObject.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/FlyEffect"));
            kLittleGoldItem.transform.parent = Parent;
            kLittleGoldItem.name = "FlyItem" + (int)type;
            UISprite sprite = kLittleGoldItem.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.enabled = true;
                sprite.spriteName = TypeName[(int)type];
                sprite.MakePixelPerfect();
            }
            if (kLittleGoldItem.GetComponent<Animation>() == null)
            {
                kLittleGoldItem.AddComponent<Animation>();
            }
            // Converted to Parent's local space so it matches the end point returned by
            // EndPositon.
            kLittleGoldItem.transform.localPosition = Parent.InverseTransformPoint(from);
            float randomScale = Random.Range(0.7f, 1.0f);

            kLittleGoldItem.transform.localScale = new Vector3(randomScale, randomScale, randomScale);
            Vector3 End = EndPositon(type);
            // The bend size is 10% of the flight distance; a target 300 units away gives a 30-unit
            // bend.
            range = Vector3.Distance(End, kLittleGoldItem.transform.localPosition) * 0.1f;
            AnimationClip kClipMove = new AnimationClip();
            kClipMove.ClearCurves();
            // A random flight time of 0.3 to 1.5 seconds per icon staggers the arrivals.
            float time1 = Random.Range(0.3f, 1.5f);
            // The mid-flight x is the midpoint plus an integer jitter from -10 to 9.
            float X = (kLittleGoldItem.transform.localPosition.x + End.x) * 0.5f + Random.Range(-10, 10);
            AnimationCurve kCurveXMove = AnimationCurve.EaseInOut(
                time: 0.0f,
                value: kLittleGoldItem.transform.localPosition.x,
                timeEnd: time1,
                valueEnd: End.x);
            kCurveXMove.AddKey(time1 / 2.0f, X);

            // Y moves linearly overall, but the half-time key offsets it by the bend size scaled
            // by the sine of the angle, which curves the path.
            float Y = kLittleGoldItem.transform.localPosition.y + range * Mathf.Sin(angle);

            AnimationCurve kCurveYMove = AnimationCurve.Linear(
                    time: 0.0f,
                    value: kLittleGoldItem.transform.localPosition.y,
                       timeEnd: time1,
                       valueEnd: End.y);
            kCurveYMove.AddKey(time1 / 2.0f, Y);

            // An empty path targets the icon's own Transform.
            kClipMove.SetCurve(string.Empty, typeof(Transform),
                                    "localPosition.x",
                                    kCurveXMove);
            kClipMove.SetCurve(string.Empty, typeof(Transform),
                                    "localPosition.y",
                                    kCurveYMove);
            // Scale eases from the random start of 0.7 to 1.0 down to 0.4 over the same flight
            // time.
            kClipMove.SetCurve(string.Empty, typeof(Transform),
                                "localScale.x",
                                AnimationCurve.EaseInOut(
                                    time: 0.0f,
                                    value: kLittleGoldItem.transform.localScale.x,
                                    timeEnd: time1,
                                    valueEnd: 0.4f));
            kClipMove.SetCurve(string.Empty, typeof(Transform),
                         "localScale.y",
                         AnimationCurve.EaseInOut(
                             time: 0.0f,
                             value: kLittleGoldItem.transform.localScale.y,
                             timeEnd: time1,
                             valueEnd: 0.4f));

            kLittleGoldItem.GetComponent<Animation>().AddClip(kClipMove, "FlyToBag");
            kLittleGoldItem.GetComponent<Animation>().Play("FlyToBag");

            arrGldItem.Add(kLittleGoldItem);
        }

        // Two seconds is longer than the longest flight of 1.5 seconds, so every icon has landed
        // before cleanup.
        StartCoroutine("OnFlyItemEnd", arrGldItem);
    }

    private IEnumerator OnFlyItemEnd(BetterList<GameObject> arrList)
    {
        yield return new WaitForSeconds(2.0f);

        foreach (GameObject kLittleGoldItem in arrList)
        {
            GameObject.Destroy(kLittleGoldItem);
        }
        arrList = null;
    }

	//落点位置
	private Vector3 EndPositon(EffectType type)
	{
        // Unknown types fall back to the score target, and the world position is returned in
        // Parent's local space.
        Vector3 position = Vector3.zero;
		switch(type)
		{
			case EffectType.Coin:
                position = Coin.position;
				break;
			case EffectType.Gold:
                position = Gold.position;
				break;
			case EffectType.Score:
                position = Score.position;
				break;
            case EffectType.Energy:
                position = Energy.position;
                break;
			default:
                position = Score.position;
				break;
		}
        return Parent.InverseTransformPoint(position);
	}
}
