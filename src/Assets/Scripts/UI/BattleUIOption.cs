/*
 * Saves and restores the position (x, y) and uniform scale of battle UI objects in PlayerPrefs.
 * Each key is a name with a fixed suffix appended, so every object that passes the same name reads
 * and writes the same three values. Start records the position and scale set in the scene, then
 * overwrites them with any stored values. Reset puts back the recorded scene values but leaves
 * PlayerPrefs alone, so the stored layout returns on the next Start unless it is saved over.
 */
using UnityEngine;
using System.Text;

public class BattleUIOption : MonoBehaviour
{
    private static readonly string POS_X = "_pos_x";
    private static readonly string POS_Y = "_pos_y";
    private static readonly string SCALE = "_scale";

    //x,y,scale
    private static string Identity(string name, string key) {
        // Concatenates the name and the suffix; for example "Skill" and "_pos_x" give the key
        // "Skill_pos_x".
        StringBuilder builder = new StringBuilder();
        builder.Append(name);
        builder.Append(key);
        return builder.ToString();
    }
    public static float GetPosX(string name, float defautlValue)
    {
        string key = Identity(name, POS_X);
        return PlayerPrefs.GetFloat(key, defautlValue);
    }

    public static void SetPosX(string name, float value)
    {
        string key = Identity(name, POS_X);
        PlayerPrefs.SetFloat(key, value);
    }
    public static float GetPosY(string name, float defautlValue)
    {
        string key = Identity(name, POS_Y);
        return PlayerPrefs.GetFloat(key, defautlValue);
    }

    public static void SetPosY(string name, float value)
    {
        string key = Identity(name, POS_Y);
        PlayerPrefs.SetFloat(key, value);
    }

    public static float GetScale(string name, float defautlValue)
    {
        string key = Identity(name, SCALE);
        return PlayerPrefs.GetFloat(key, defautlValue);
    }

    public static void SetScale(string name, float value)
    {
        string key = Identity(name, SCALE);
        PlayerPrefs.SetFloat(key, value);
    }


    private Transform mCacheTransform;
    private Vector3 mDefaultPos;
    private Vector3 mDefaultScale;

    void Start()
    {
        mCacheTransform = transform;
        string name = gameObject.name;
        Vector3 pos = mCacheTransform.localPosition;
        Vector3 scale = mCacheTransform.localScale;
        // These are captured before the stored values are applied, so Reset goes back to the scene
        // layout rather than to the last saved one.
        mDefaultPos = pos;
        mDefaultScale = scale;
        //read xy,scale
        pos.x = GetPosX(name, pos.x);
        pos.y = GetPosY(name, pos.y);
        pos.z = 0;
        mCacheTransform.localPosition = pos;

        // Only one float is stored for scale. The x axis supplies the default, and the result is
        // applied to all three axes.
        float s = GetScale(name, scale.x);
        scale.x = s;
        scale.y = s;
        scale.z = s;
        mCacheTransform.localScale = scale;
    }

    public void Reset()
    {
        mCacheTransform.localPosition = mDefaultPos;
        mCacheTransform.localScale = mDefaultScale;
    }

}
