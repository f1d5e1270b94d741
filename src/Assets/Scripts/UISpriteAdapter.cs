/*
 * Scales a widget from its size at Awake by the design aspect divided by the screen aspect, at
 * Awake and on every resize, and scales the width only when ScaleWidth is set.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class UISpriteAdapter : MonoBehaviour {
  UIWidget mWidget;
  public float ManualWidth = 1136, ManualHeight = 640;
  public bool ScaleWidth=true;

  float dWidth;
  float dHeight; 

  void Awake (){
    mWidget = GetComponent<UIWidget>();
    // The base sizes are captured once, so each resize scales from them instead of compounding.
    dWidth = mWidget.width;
    dHeight = mWidget.height;
    UICamera.onScreenResize += AdjustSize;
    AdjustSize();
  }

  void OnDestroy(){
    UICamera.onScreenResize -= AdjustSize;
  }

  void AdjustSize(){    
    float width = Screen.width;
    float height = Screen.height;
    float widthScale = ManualWidth / ManualHeight;
    float ratio = width / height;
    float t1 = 0.0f;
    float t2 = 0.0f;
    
    // Example: 1136/640 = 1.775 on a 2.0 screen gives 0.8875, so a height of 100 becomes 88.
    t2 = widthScale / ratio;

    mWidget.height = Mathf.FloorToInt(dHeight * t2);

    if(ScaleWidth){
      mWidget.width = Mathf.FloorToInt(dWidth * t2);
    }
  }
}
