/*
 * Plays a TypewriterEffect on a child label: text set through Content is applied in Start, and
 * when typing finishes the label is cleared and the effect rewound.
 */
using UnityEngine;

public class UILabelWriteEffect : MonoBehaviour {
    private TypewriterEffect mTypeWriter;
    private UILabel mLabel;
    private string mText = string.Empty;

	void Awake () {
        mTypeWriter = GetComponentInChildren<TypewriterEffect>();
        mLabel = mTypeWriter.GetComponent<UILabel>();
	}

    void Start()
    {
        // Content has to be assigned before Start runs; later assignments are stored but never
        // shown.
        mLabel.text = mText;
        mTypeWriter.onFinished.Add(new EventDelegate(OnTypewriteFinish));
    }

    void OnTypewriteFinish()
    {
        mLabel.text = string.Empty;
        mTypeWriter.ResetToBeginning();
    }


    public string Content
    {
        set
        {
            mText = value;
        }
    }
}
