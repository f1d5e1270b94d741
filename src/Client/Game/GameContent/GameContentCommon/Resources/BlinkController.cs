/*
 * Pulses a UI widget either as a one-shot light flash or as a plain scale bump. OnBlink starts a
 * run; Update advances BlinkAnimation, which scales and tints the widget and, in light mode, hides
 * the object again at the end.
 */
using UnityEngine;

public class BlinkController : MonoBehaviour
{
	public bool isBlinkLight;

    public bool IsBlink
    {
        get { return isBlinkAnimation; }
    }

    private UIWidget sprite;
    private bool isBlinkAnimation;
    private float blinkAnimationTimer;
    private float blinkAnimationTime;

    private float blinkAlphaAnimationTimer;
    private readonly float blinkAlphaAnimationTime = 0.6f;

    void Awake()
    {
        sprite = GetComponent<UIWidget>();

        // Light-mode objects start hidden; OnBlink activates them.
        if (isBlinkLight)
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;

        BlinkAnimation(deltaTime);
    }

    public void OnBlink()
	{
		if( !gameObject.activeSelf ) gameObject.SetActive(true);
        SetAlpha(1f);
        blinkAnimationTimer = 0f;
        isBlinkAnimation = true;
    }

    void BlinkAnimation(float deltaTime)
    {
        if (!isBlinkAnimation)
        {
            return;
        }

        // 깜박이는 시간
        blinkAnimationTime = isBlinkLight ? 0.8f : 0.6f;

        blinkAnimationTimer += deltaTime;
        if (blinkAnimationTimer < blinkAnimationTime)
        {
            // Light mode uses a quarter sine, so scale grows from 1 to 1.6 and stays there; the
            // other mode uses a half sine, so scale rises to 1.2 at 0.3 s and returns to 1 at 0.6
            // s.
            float progress = isBlinkLight ? 
                Mathf.Sin(90f * blinkAnimationTimer / blinkAnimationTime * Mathf.Deg2Rad) :
                Mathf.Sin(180f * blinkAnimationTimer / blinkAnimationTime * Mathf.Deg2Rad);

            float scale = isBlinkLight ? 
                Mathf.Lerp(1, 1.6f, progress) : Mathf.Lerp(1, 1.2f, progress);

            // 알파값 변화
            float alpha = 1.0f;
            if (blinkAnimationTimer > 0.2f) // 시작하자 마자 색이 흐려지지 않고, 시간이 조금 지난 뒤부터 알파값이 흐려지기 시작
            {
                // Alpha runs on its own timer from 0.2 s, so in light mode it reaches sin 90° = 1
                // and alpha 0.2 just as the 0.8 s blink ends; the other mode keeps alpha 1.
                blinkAlphaAnimationTimer += deltaTime;

                float alphaProgress = Mathf.Sin(90f * blinkAlphaAnimationTimer / blinkAlphaAnimationTime * Mathf.Deg2Rad);
                alpha = isBlinkLight ? Mathf.Lerp(1f, 0.2f, alphaProgress) : 1f;
            }
            
            sprite.transform.localScale = Vector3.one * scale;
            // All four channels take alpha, so the flash also darkens as it fades.
            sprite.color = new Color(alpha, alpha, alpha, alpha);
        }
        else
        {
            if (isBlinkLight)
            {
                sprite.color = new Color(0, 0, 0, 0);
                gameObject.SetActive(false);
            }

            blinkAlphaAnimationTimer = 0;
            blinkAnimationTimer = 0;
            isBlinkAnimation = false;
        }
    }

    void SetAlpha(float alpha)
    {
        if (sprite == null)
        {
            return;
        }

        Color color = sprite.color;
        color.a = alpha;
        sprite.color = color;
    }
}
