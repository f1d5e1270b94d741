/*
 * An empty MonoBehaviour, so attaching it adds no fields or behaviour.
 */
using UnityEngine;

public class LegionBorderEventControl : MonoBehaviour 
{

}
