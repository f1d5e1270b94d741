/*
 * 1.5 seconds after Start, resets localScale to one on this object and on each parent up to, but
 * not including, the first ancestor with a UIRoot; without one, it goes all the way to the scene
 * root.
 */
using UnityEngine;
using System.Collections;

public class UIPanelFixClip : MonoBehaviour {

	void Start()
	{
		StartCoroutine("FixPanel");
	}

	IEnumerator FixPanel()
	{
		yield return new WaitForSeconds(1.5f);
		Transform pn = transform;
		while(pn != null && pn.gameObject.GetComponent<UIRoot>() == null){
			pn.localScale = Vector3.one;
			pn = pn.parent;
		}
	}
}
