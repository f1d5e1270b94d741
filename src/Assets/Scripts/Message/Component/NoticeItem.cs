/*
 * Scrolls one line of notice text horizontally with a position tween whose end point and duration
 * depend on the printed text width, and reports completion through the caller's callback. Set
 * restarts the tween directly, while SetAndPlay disables the tween and plays the attached
 * animation instead. Close plays that animation in reverse and clears the playing flag.
 */
using UnityEngine;

public class NoticeItem : MonoBehaviour {
    [SerializeField]
    UILabel Content;
    [SerializeField]
    UIPlayTween TweenPlayer;
    [SerializeField]
    TweenPosition PositionTween;
	[SerializeField]
	UIPlayAnimation PlayAniamtion;
    [SerializeField]
    float TweenFrom;
    [SerializeField]
    float TweenTo;

    [HideInInspector]
    public GameObject cacheGameObject;
    [HideInInspector]
    public Transform cacheTransfer;

    bool isPlaying = false;

    void Awake()
    {
        cacheGameObject = gameObject;
        cacheTransfer = transform;
        // The start x is at least 300, whatever TweenFrom holds.
        PositionTween.from = new Vector3(Mathf.Max(TweenFrom,300), 0, 0);
    }

    public void Set(string content,EventDelegate OnFinish)
    {
        // Clearing first leaves only the new callback on the tween.
        PositionTween.onFinished.Clear();
        Content.text = content;
        Content.UpdateNGUIText();

        Vector2 size = NGUIText.CalculatePrintedSize(content);

		// The end x is at most -300 minus the text width, e.g. TweenTo -100 with width 400 gives
		// -700. Texts wider than 1000 run for width×0.01 seconds (1500 gives 15 s); all others run
		// for 10 s.
		PositionTween.to = new Vector3(Mathf.Min(TweenTo, -300)-size.x, 0, 0);
        PositionTween.duration = size.x > 1000 ? size.x * 0.01f : 10;

        PositionTween.ResetToBeginning();
        PositionTween.Play(true);
        PositionTween.onFinished.Add(OnFinish);

        isPlaying = true;
    }
	
	public void SetAndPlay(string content, EventDelegate OnFinish)
	{
		PositionTween.onFinished.Clear();
		Content.text = content;
		Content.UpdateNGUIText();
		
		Vector2 size = NGUIText.CalculatePrintedSize(content);
		
		PositionTween.to = new Vector3(Mathf.Min(TweenTo, -300)-size.x, 0, 0);
		PositionTween.duration = size.x > 1000 ? size.x * 0.01f : 10;
		
		PositionTween.ResetToBeginning();
		PositionTween.enabled = false;
		PlayAniamtion.Play(true);
		PositionTween.onFinished.Add(OnFinish);
		
		isPlaying = true;
	}
	
	public void Close()
	{
		PlayAniamtion.Play(false);
		isPlaying=false;
	}

    public bool IsPlaying
    {
        get { return isPlaying; }
    }
}
