/*
 * Tags a pooled destroy object with the type key it returns under.
 */
using UnityEngine;

public class ObjDestroyPoolController : MonoBehaviour {
	public ObjDestroyType type;
}
