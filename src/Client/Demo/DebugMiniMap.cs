/*
 * Draws one IMGUI button that toggles the serialized map object on and off, enlarging the GUI on
 * dense screens. OnEnable fixes the scale once and OnGUI wraps the button in it.
 */
using UnityEngine;

public class DebugMiniMap : MonoBehaviour
{
    [SerializeField]
    GameObject mMap;
    bool mScaled;
    Vector3 mGuiScale = Vector3.one;
    Matrix4x4 mRestoreMatrix = Matrix4x4.identity;

    void OnEnable()
    {
        // Scale is relative to 160 dpi, so 320 dpi gives 2.0; at 160 dpi (1.0) or an unreported
        // dpi of 0 the GUI stays unscaled.
        float dpiScale = Screen.dpi / 160f;
        if (dpiScale != 0f && dpiScale >= 1.1f)
        {
            mScaled            = true;
            mGuiScale.Set(dpiScale , dpiScale , dpiScale);
        }
    }


    void OnGUI () {
    	if (mScaled)
    	{
            mRestoreMatrix = GUI.matrix;
    		GUI.matrix *= Matrix4x4.Scale(mGuiScale);
    	} 

        GUILayout.BeginArea( new Rect( 10 , 100 , 100 , 300));
        if (GUILayout.Button("Map"))
        {
            mMap.SetActive(!mMap.activeSelf);   
        }
        GUILayout.EndArea();

        if (mScaled)
        {
            GUI.matrix = mRestoreMatrix;        
        } 
    }
}
