/*
 * Inspector references for the level-up popup: before and after level sprites, animation trigger
 * and animated object.
 */
using UnityEngine;

public class TankLvUpEffectBinding : BindingParams
{
    [SerializeField]
    private UISprite LevelBefore;

    [SerializeField]
    private UISprite LevelAfter;

    [SerializeField]
    private UIPlayAnimation PlayAnimation;

    [SerializeField]
    private GameObject AnimatorObjec;
}
