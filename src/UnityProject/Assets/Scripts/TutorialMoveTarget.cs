/*
 * Activates a trigger target and calls the given callback once when any collider enters it, then
 * destroys the target.
 */
using UnityEngine;
using System;

public class TutorialMoveTarget : MonoBehaviour 
{
    private Action onMainRoleArrive;

	public void Show(Action callback)
    {
	    gameObject.SetActive(true);
        onMainRoleArrive = callback;
	}

    void OnTriggerEnter(Collider collision)
    {
        if (onMainRoleArrive != null)
        {
            onMainRoleArrive();
            onMainRoleArrive = null;
        }

        Destroy(gameObject);
    }
}
