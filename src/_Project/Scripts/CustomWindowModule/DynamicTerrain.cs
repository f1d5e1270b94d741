/*
 * Stores a prefab, a count and per-axis random rotation limits for a component that also runs in
 * edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TerrainRand : MonoBehaviour {
    public GameObject prefab;
    public int count = 1000;
    public float randomRotationX = 0;
    public float randomRotationY = 0;
    public float randomRotationZ = 0;
}
