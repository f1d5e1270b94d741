using UnityEngine;

public class TemplateLogicControl : BaseUIControl {

	// Use this for initialization
	void Awake ()
    {
        // Runs the base setup, which is empty.
        base.Awake() ;
	}
}
