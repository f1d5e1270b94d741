/*
 * Plays a shrinking, fading flare when this button is clicked. The first click adds a child from
 * the CommonUI/FlareSprite2 prefab, and later clicks reuse it. Each click resets the flare to
 * pixel-perfect size, then iTween drives a vector from (width, height, 1) to zero over 0.5
 * seconds. OnFlareUpdate copies x and y into the widget's size and z into its alpha.
 */
using UnityEngine;

public class ButtonClickFlare : MonoBehaviour
{
	private GameObject mFlare;
	private UIWidget mFlareWidget;

    /// <summary> 
    /// 处理UI控件被点击事件 
    /// </summary> 
    private void OnClick()
    {
        ClearFlare();
        FlightBorder();
    }

    /// <summary> 
    /// 使用闪光特效和了边框的渐隐特效
    /// </summary> 
    protected void FlightBorder()
    {
        if (mFlare == null)
        {
            mFlare = NGUITools.AddChild(gameObject, PrefabPool.instance.GetPrefabByKeyName("CommonUI/FlareSprite2"));
            mFlare.name = "Flare";
		}

		NGUITools.SetActive(mFlare, true);
        mFlareWidget = mFlare.GetComponent<UIWidget>();
        mFlare.GetComponent<UISprite>().MakePixelPerfect();

        Vector3 from = new Vector3(mFlareWidget.width, mFlareWidget.height, 1.0f);
        Vector3 to = new Vector3(mFlareWidget.width*0 , mFlareWidget.height*0, 0.0f);
        iTween.ValueTo(gameObject, iTween.Hash("from", from, "to", to, "easetype", iTween.EaseType.easeInOutQuad, "time", 0.5f, "onupdate", "OnFlareUpdate", "oncomplete", "OnFlareFinish", "oncompletetarget", gameObject));
    }

	private void ClearFlare()
	{
		// Stops any tween still running on this object, so a rapid second click restarts the flare
		// rather than overlapping it.
		iTween.Stop(gameObject);
	}

	private void OnFlareUpdate(Vector3 delta)
	{
		if (mFlareWidget != null)
		{
            //缩放宽高和透明度
            mFlareWidget.width = (int)delta.x;
			mFlareWidget.height = (int)delta.y;
			mFlareWidget.alpha = delta.z;
	    }
	}
}
