/*
 * Fits a widget's height to the screen at a reference resolution. Awake picks that resolution from
 * the platform and orientation, then FixedUpdate recomputes the height and, when IsPerfecet is
 * set, the width.
 */
using UnityEngine;

public class UIWidgetAdapter : MonoBehaviour {

  [SerializeField]
  private Orientation DefaultOrientation = Orientation.Landscape;
  [SerializeField]
  private StandardType StandardPlatform = StandardType.IPHONE5;
  [SerializeField]
  private bool AwakeUpdate = true;
  [SerializeField]
  private bool IsPerfecet = false;

  UIWidget  widget;
  int height;
  int width;
  int oriHeight;
  int oriWidth;
  int resHeight;
  int resWidth;

  void Awake(){
    widget = GetComponent<UIWidget>();
    oriHeight = widget.height;
    oriWidth = widget.width;
    // Must come before the first FixedUpdate, whose math uses resWidth and resHeight.
    BaseResolution();
    if(AwakeUpdate){
      FixedUpdate();
    }
  }

  void ScreenSizeChanged()
  {
    FixedUpdate();
  }
	void FixedUpdate () {
    if( DefaultOrientation == Orientation.Landscape || DefaultOrientation == Orientation.Portrait){
      // Integer math, with the multiply done before the divide. Example: landscape IPHONE5 on
      // 1920x1080 gives 1080*1136/1920 = 639, plus 4 is 643.
      height = Screen.height*resWidth/Screen.width+4;
      if(widget.height != height){
        widget.height = height;
      }

      if(IsPerfecet){
        // Keeps the reference aspect: with height 643, 1136*643/640 = 1141, plus 4 is 1145.
        width = resWidth*height/resHeight+4;
        if(widget.width != width){
          widget.width = width;
        }
      }
    }
	}

  void BaseResolution(){
    // Rotation leaves both values at zero, but FixedUpdate ignores that orientation.
    if(StandardPlatform == StandardType.IPHONE4){
      if(DefaultOrientation == Orientation.Landscape){
        resWidth = 960;
        resHeight = 640;
      }else if(DefaultOrientation == Orientation.Portrait){
        resWidth = 640;
        resHeight = 960;
      }
    }else if(StandardPlatform == StandardType.IPHONE5){
      if(DefaultOrientation == Orientation.Landscape){
        resWidth = 1136;
        resHeight = 640;
      }else if(DefaultOrientation == Orientation.Portrait){
        resWidth = 640;
        resHeight = 1136;
      }
    }
  }

  public enum StandardType
  {
    IPHONE5,
    IPHONE4
  }

  public enum Orientation{
    Portrait,
    Landscape,
    Rotation
  }
}
