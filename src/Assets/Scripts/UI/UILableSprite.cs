/*
 * Keeps a sprite just to the left of a label's printed text, moving it whenever the text changes
 * through the text property. The label and sprite come from the serialized fields or, when those
 * are empty, from the first matching components in the children.
 */
using UnityEngine;

public class UILableSprite : MonoBehaviour {
	[HideInInspector][SerializeField]
	private UILabel Label;
	[HideInInspector][SerializeField]
	private UISprite AttachdSprite;

	private UILabel textLable
	{
		get {
			if(Label == null)
			{
				Label = GetComponentInChildren<UILabel>();
			}
			return Label;
		}
	}

	private UISprite attachSprite
	{
		get {
			if(AttachdSprite == null)
			{
				AttachdSprite = GetComponentInChildren<UISprite>();
			}
			return AttachdSprite;
		}
	}

	void Start()
	{
		OnLabelUpdate();
	}

	public string text
	{
		get {
			return textLable.text;
		}
		set {
			// The sprite is moved only when string.Compare finds the new text different.
			if(string.Compare(textLable.text, value) != 0)
			{
				textLable.text = value;
				OnLabelUpdate();
			}
		}
	}

	public Color textColor
	{
		get {
			return textLable.color;
		}
		set {
			textLable.color = value;
		}
	}

	void OnLabelUpdate()
	{
		// UpdateNGUIText loads this label's settings into NGUIText before CalculatePrintedSize
		// measures the text with them.
		textLable.UpdateNGUIText();
		Vector2 textSize = NGUIText.CalculatePrintedSize( textLable.text );
		Vector3 pos = attachSprite.cachedTransform.localPosition;
		// Example: with the label at x 0, a text width of 100 and a sprite width of 20, the sprite
		// goes to 0 - 100 - 10 - 2 = -112. Changing textColor doesn't move the sprite.
		pos.x = textLable.cachedTransform.localPosition.x - textSize.x - attachSprite.width * 0.5f - 2f;
		attachSprite.cachedTransform.localPosition = pos;
	}
}
