/*
 * Holds inspector-assigned prefab references for each tutorial step, from the opening dialog
 * through movement, firing and item drops to the finish screens; it has no behaviour beyond
 * exposing them.
 */
using UnityEngine;

public class TutorialFactory : MonoBehaviour
{
    public GameObject beginDialog;
    public GameObject joystickPfb;
    public GameObject move1Pfb;
    public GameObject move2Pfb;
    public GameObject moveFinishPfb;
    public GameObject joystickFirePfb;
    public GameObject fire1Pfb;
    public GameObject fire2Pfb;
    public GameObject fire3Pfb;
    public GameObject fireFinishPfb;
    public GameObject dropItemPfb;
    public GameObject dropItemFinishPfb;
    public GameObject airplanePfb;
    public GameObject tutorialFinishPfb;
    public GameObject tutorialFinishDialogPfb;
    public GameObject tutorialContinueTipsPfb;
    public GameObject tutorialTargetFinishPfb;
}
