/*
 * The view for a guide dialog. Awake caches its GameObject and Transform so the manager can toggle
 * it and position it.
 */
using UnityEngine;

public class GuideMessageDialog : MonoBehaviour {
    [SerializeField]
    UILabel Title;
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

    public void Set(string title, string content) {
        Title.text = title;
        Content.text = content;
    }
}
