/*
 * Inspector-set name and description inputs, plus random-name and confirm buttons.
 */
using UnityEngine;

public class NameModifyBinding : BindingParams
{
    [SerializeField] UIInput NameInput;
    [SerializeField] UIButton ButtonRandom;
    [SerializeField] UIInput Descript;
    [SerializeField] UIButton Comfirm;
}
