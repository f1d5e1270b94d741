/*
 * Shows a critical-hit text as two sprites in sequence and then returns itself to the pool. Show
 * plays the sound and starts the first phase, in which sprite B grows while fading; the second
 * phase does the same to sprite A, then restores both sprites and despawns.
 */
using UnityEngine;

public class CriticalTextController : MonoBehaviour
{
    [SerializeField]
    private GameObject spriteObjA;
    [SerializeField]
    private GameObject spriteObjB;
    [SerializeField]
    private AudioClip se;

    private UISprite spriteA;
    private UISprite spriteB;

    private bool isShowedAnimation;
    private bool isFadeAnimation;
    private float animationTimer;
    private float animationTime = 0.4f;

    void Awake()
    {
        spriteA = spriteObjA.GetComponent<UISprite>();
        spriteB = spriteObjB.GetComponent<UISprite>();
    }

    public void Show()
    {
        animationTimer = 0;
        isShowedAnimation = true;

        SoundManager.Instance.PlayOneShot(se, false);
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;

        ShowedAnimation(deltaTime);
        // Order matters: when the first phase ends it sets the fade flag and zeroes the timer, and
        // FadeAnimation starts advancing in the same frame.
        FadeAnimation(deltaTime);
    }

    void ShowedAnimation(float deltaTime)
    {
        if (!isShowedAnimation)
        {
            return;
        }

        animationTimer += deltaTime;
        if (animationTimer < animationTime)
        {
            // Both phases last 0.4 s; at 0.2 s progress is sin 45° ≈ 0.707, giving alpha 0.29 and
            // scale 1.42.
            float progress = Mathf.Sin(90f * animationTimer / animationTime * Mathf.Deg2Rad);

            float a = Mathf.Lerp(1f, 0f, progress);
            float s = Mathf.Lerp(1, 1.6f, progress);

            spriteB.color = new Color(1, 1, 1, a);
            spriteB.gameObject.transform.localScale = new Vector3(s, s, 1);
        }
        else
        {
            spriteB.color = Color.clear;
            spriteB.gameObject.transform.localScale = Vector3.one;

            animationTimer = 0;
            isShowedAnimation = false;
            isFadeAnimation = true;
        }
    }

    void FadeAnimation(float deltaTime)
    {
        if (!isFadeAnimation)
        {
            return;
        }

        animationTimer += deltaTime;
        if (animationTimer < animationTime)
        {
            float progress = Mathf.Sin(90f * animationTimer / animationTime * Mathf.Deg2Rad);

            float a = Mathf.Lerp(1f, 0f, progress);
            float s = Mathf.Lerp(1, 1.6f, progress);

            spriteA.color = new Color(1, 1, 1, a);
            spriteA.gameObject.transform.localScale = new Vector3(s, s, 1);
        }
        else
        {
            // Sprites go back to white and unit scale because Show does not reset them, so a
            // pooled reuse starts from this state.
            spriteA.color = Color.white;
            spriteA.gameObject.transform.localScale = Vector3.one;
            spriteB.color = Color.white;

            animationTimer = 0;
            isFadeAnimation = false;

            PoolManager.Instance.DespawnObject(gameObject, true);
        }
    }
}
