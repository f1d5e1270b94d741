/*
 * The view for a guide tip. Awake caches its GameObject and Transform for the manager's show, hide
 * and positioning.
 */
using UnityEngine;

public class GuideMessageTip : MonoBehaviour {
    [SerializeField]
	UILabel Content;
	
    [HideInInspector]
    public GameObject cacheGameObj;
	
    [HideInInspector]
    public Transform cacheTrans;
	
	void Awake() {
        cacheGameObj = gameObject;
        cacheTrans = transform;
    }
	
	public void Set(string content)	{
        Content.text = content;
    }	
}
