/*
 * Holds destroy settings on an object that must also carry a Collider.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class DestroyParameter : MonoBehaviour {

    public ObjDestroyType type;
    public bool DestroyParent = false;
    public bool DestroyEffect = true;
}
