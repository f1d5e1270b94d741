/*
 * Sets the NGUI root's manual height on the first Update and again after each resize; the flag
 * defers the work to Update so it runs once per change.
 */
using UnityEngine;

public class UIRootFixedSizeOnWidth : MonoBehaviour
{
    UIRoot uiroot;
    bool mAdjustScale=false;

    void Start()
    {
        uiroot = GetComponent<UIRoot>();
        UICamera.onScreenResize += this.ScreenSizeChanged;
        mAdjustScale = true;
    }

    void OnDestroy()
    {
        UICamera.onScreenResize -= this.ScreenSizeChanged;
    }

    void ScreenSizeChanged()
    {
        mAdjustScale = true;
    }

    void Update()
    {
        if (mAdjustScale == true)
        {
            mAdjustScale = false;
            float screen=(Screen.width*1f)/(Screen.height);
            // On a screen narrower than DefaultAspect, the height grows to DefaultScreenX divided
            // by the screen aspect, so that width still fits; otherwise DefaultScreenY is used.
            if(GameManager.DefaultAspect>screen){
                int a= Mathf.FloorToInt(GameManager.DefaultScreenX/screen);

                uiroot.manualHeight = a;
            }else{

                uiroot.manualHeight = (int)GameManager.DefaultScreenY;
            }
        }
    }
}
