/*
 * Inspector-set name and value labels and a border sprite for one sub-property, plus a Set method.
 */
using UnityEngine;

public class MilitarySubPropertyBinding : BindingParams
{
    [SerializeField] private UILabel PropertyName;
    [SerializeField] private UILabel ProperrtValue;
    [SerializeField] private UISprite PropertyBorder;

    public void Set()
    {
    }
}
