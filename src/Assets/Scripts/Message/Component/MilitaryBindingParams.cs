/*
 * Declares an inspector-set array of game objects as binding parameters.
 */
using UnityEngine;

public class MilitaryBindingParams : BindingParams
{
    [SerializeField] GameObject[] Propertys;
}
