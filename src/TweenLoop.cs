/*
 * Repeatedly restarts the UITweener components on this object whose isNewLoop is set, waiting
 * between rounds for the sum of their delays. Awake fixes that sum, enabling starts the loop and
 * disabling stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TweenLoop : MonoBehaviour
{
    UITweener[] tweens;
    float mLoopTime = 0;
    Coroutine mLoopRoutine;
    private void Awake()
    {
        tweens = GetComponents<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
        {
            if (tweens[i].isNewLoop)
            {
                // Example: flagged delays of 0.5 and 1.5 give a 2-second wait per round.
                mLoopTime += tweens[i].delay;
            }
        }
    }
    private void OnEnable()
    {
        mLoopRoutine = StartCoroutine(YieldLoop(mLoopTime));
    }
    private void OnDisable()
    {
        if (mLoopRoutine != null)
        {
            StopCoroutine(mLoopRoutine);
            mLoopRoutine = null;
        }
    }

    IEnumerator YieldLoop(float mTime)
    {
        while (gameObject.activeSelf)
        {
            // The wait comes before each replay, so the first restart happens one full period
            // after enabling.
            yield return new WaitForSeconds(mTime);
            for (int i = 0; i < tweens.Length; i++)
            {
                if (tweens[i].isNewLoop)
                {
                    tweens[i].ResetToBeginning(false);
                    tweens[i].Play(true);
                }
            }
        }
    }



}
