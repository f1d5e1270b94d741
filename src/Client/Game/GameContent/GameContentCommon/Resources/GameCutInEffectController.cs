/*
 * Runs a timed cut-in over its child move animations: Play shows them all, Hide starts after 2
 * seconds, and Finish waits for the slowest hide before calling the callback and destroying the
 * object.
 */
using UnityEngine;
using System;

public class GameCutInEffectController : MonoBehaviour
{
    ContentMoveAnimController[] anims;
    Action finishCallback;

    void Awake()
    {
        anims = GetComponentsInChildren<ContentMoveAnimController>();
    }

    public void Play(Action m = null)
    {
        finishCallback = m;

        for (int i = 0; i < anims.Length; ++i)
        {
            ContentMoveAnimController anim = anims[i];

            anim.Show(true);
        }

        Invoke("Hide", 2f);
    }

    private void Hide()
    {
        float time = 0.0f;

        for (int i = 0; i < anims.Length; ++i)
        {
            ContentMoveAnimController anim = anims[i];

            anim.Hide(true);

            if (anim.HideTotalTime > time)
            {
                time = anim.HideTotalTime;
            }
        }

        // Children with HideTotalTime 0.2 and 0.3 make Finish run 0.3 s later; Hide and Finish are
        // invoked by name, so renaming them breaks the sequence.
        Invoke("Finish", time);
    }

    private void Finish()
    {
        if (finishCallback != null)
        {
            finishCallback();
            finishCallback = null;
        }

        DestroyImmediate(gameObject);
    }
}
