/*
 * Holds inspector references for the energy-cost label, animation trigger and animated object.
 */
using UnityEngine;

public class BattleEnergyBinding : BindingParams
{
    [SerializeField]
    private UILabel CostNum;

    [SerializeField]
    private UIPlayAnimation PlayAnimation;

    [SerializeField]
    private GameObject AnimatorObjec;
}
