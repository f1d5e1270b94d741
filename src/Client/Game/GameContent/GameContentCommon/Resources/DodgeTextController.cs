/*
 * Shows a dodge text that holds at full opacity, then drifts upward while fading and despawns to
 * the pool. Show resets the anchor, plays one of two sounds and starts the hold; the hold hands
 * over to Hide, and both phases share one timer.
 */
using UnityEngine;

public class DodgeTextController : MonoBehaviour
{
    [SerializeField]
    private GameObject Anchor;
    [SerializeField]
    private AudioClip se;
    [SerializeField]
    private AudioClip missSE;

    private UISprite[] sprites;

    private bool isShowAnimation;
    private bool isHideAnimation;
    private float animationTimer;
    private readonly float showAnimationTime = 0.3f;
    private readonly float hideAnimationTime = 0.2f;

    private float moveLength = 30f;

    void Awake()
    {
        // Only children active at Awake are collected, since GetComponentsInChildren skips
        // inactive ones by default.
        sprites = gameObject.GetComponentsInChildren<UISprite>();
    }

    public void Show(bool playSound)
    {
        animationTimer = 0;
        isShowAnimation = true;

        Anchor.transform.localPosition = Vector3.zero;

        // Either branch plays a sound: playSound true picks missSE, false picks se.
        if (playSound)
        {
            SoundManager.Instance.PlayOneShot(missSE, false);
        }
        else
        {
            SoundManager.Instance.PlayOneShot(se, false);
        }
    }

    public void Hide()
    {
        animationTimer = 0;
        isHideAnimation = true;
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;

        ShowAnimation(deltaTime);
        HideAnimation(deltaTime);
    }

    void ShowAnimation(float deltaTime)
    {
        if (!isShowAnimation)
        {
            return;
        }

        animationTimer += deltaTime;
        if (animationTimer < showAnimationTime)
        {
            SetColor(new Color(1, 1, 1, 1));
        }
        else
        {
            SetColor(new Color(1, 1, 1, 1));

            isShowAnimation = false;

            // Hide resets the shared timer, and HideAnimation runs right after in the same Update,
            // so fading starts this frame.
            Hide();
        }
    }

    void HideAnimation(float deltaTime)
    {
        if (!isHideAnimation)
        {
            return;
        }

        animationTimer += deltaTime;
        if (animationTimer < hideAnimationTime)
        {
            // Over 0.2 s, at 0.1 s progress ≈ 0.707, giving alpha 0.29 and a rise of about 21 of
            // the 30 units.
            float progress = Mathf.Sin(90f * animationTimer / hideAnimationTime * Mathf.Deg2Rad);

            float a = Mathf.Lerp(1f, 0f, progress);
            SetColor(new Color(1, 1, 1, a));
            Anchor.transform.localPosition = new Vector3(0, moveLength * progress, 0);
        }
        else
        {
            SetColor(new Color(1, 1, 1, 0));
            Anchor.transform.localPosition = new Vector3(0, moveLength, 0);

            isHideAnimation = false;

            PoolManager.Instance.DespawnObject(gameObject, true);
        }
    }

    void SetColor(Color color)
    {
        for (int i = 0; i < sprites.Length; ++i)
        {
            UISprite sprite = sprites[i];
            sprite.color = color;
        }
    }
}
