/*
 * Shows a short text notice with an icon: TextEffectBinding holds the serialized widget
 * references, and TextEffectLogic's Set fills the icon and text. After half a second with the
 * animator object hidden, it shows that object, replays its animation forward from the start and
 * destroys the whole object four seconds later. SetEffectColor and SetEffectType restyle the
 * text's effect and can be called any time before destruction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextEffectBinding : BindingParams
{
    [SerializeField]
    private UISprite ItemIcon;

    [SerializeField]
    private UILabel ItemText;

    [SerializeField]
    private UIPlayAnimation PlayAnimation;

    [SerializeField]
    private GameObject AnimatorObjec;
}

public class TextEffectLogic : DynamicComponent 
{
	private UISprite dynamic_ItemIcon;

	private UILabel dynamic_ItemText;

	private UIPlayAnimation dynamic_PlayAnimation;

	private GameObject dynamic_AnimatorObjec;

    private bool isShowed = false;

	[HideInInspector]
	public GameObject cacheGameObject;

	protected void Awake()
	{
		base.Awake();
		
		cacheGameObject = this.gameObject;
	}
	
	/// <summary>
	/// 设置
	/// </summary>
	public void Set (string icon, string text)
	{
		StopAllCoroutines();

		isShowed = true;
		
		dynamic_ItemIcon.spriteName = icon;
        dynamic_ItemText.text = text;
		
		StartCoroutine("UpdateAndPlayer", 0.5f);
	}
	
	private IEnumerator UpdateAndPlayer(float second)
	{
		NGUITools.SetActive(dynamic_AnimatorObjec, false);
		
		yield return new WaitForSeconds(second);
		
		NGUITools.SetActive(dynamic_AnimatorObjec, true);
		
		NGUITools.SetActive(cacheGameObject, true);
		
		
		
		dynamic_PlayAnimation.resetOnPlay = true;
		dynamic_PlayAnimation.Play(true, false);
		
		// This also stops any older DestroySelf timer, so only one destruction is pending once the
		// new one starts.
		StopAllCoroutines();

		StartCoroutine("DestroySelf", 4.0f);
	}
	
	private IEnumerator DestroySelf(float time)
	{
		yield return new WaitForSeconds(time);
		
		Object.Destroy(cacheGameObject);
	}

	/// <summary>
	/// 设置字体颜色
	/// </summary>
	/// <param name="color"></param>
	public void SetEffectColor(Color color)
	{
		dynamic_ItemText.effectColor = color;
	}

	public void SetEffectType(UILabel.Effect effect)
	{
		dynamic_ItemText.effectStyle = effect;
	}
}
