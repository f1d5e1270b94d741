/*
 * Attaches a PoolObjectType value to a game object through one public field.
 */
using UnityEngine;

public class PoolController : MonoBehaviour {
    public PoolObjectType type;
}
