/*
 * Each physics step resets the NGUI root height so the design width ManualWidth spans the screen;
 * Awake runs this once before the first step.
 */
using System;
using UnityEngine;

public class UIRootExtend : MonoBehaviour {

  UIRoot uiroot;

  public int ManualWidth= 1136;
  public int ManualHeight = 640;
  // Use this for initialization
  void Awake () {
	  uiroot = GetComponent<UIRoot>();
	  FixedUpdate();
	}


	void FixedUpdate(){
		// Example: 1136 on a 1920x1080 screen gives 1136/1920*1080 = 639.
		uiroot.manualHeight = Mathf.RoundToInt(Convert.ToSingle(ManualWidth) / Screen.width * Screen.height);
	}
	
	private float GetCameraFOV(float current){
		float value;
	    value=Convert.ToSingle(uiroot.manualHeight/640);
        return current*value;
	}
}
