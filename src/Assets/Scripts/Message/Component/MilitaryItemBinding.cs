/*
 * Inspector-set main property object and array of sub-property objects for binding.
 */
using UnityEngine;

public class MilitaryItemBinding : BindingParams
{
    [SerializeField] GameObject MainProperty;
    [SerializeField] GameObject[] SubProperty;
}
