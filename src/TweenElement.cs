using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tweeners under a Transform (itself and all children, shown or not) that have one trigger
/// type and group, reset or played together. DoClear stops them.
/// </summary>
public class TweenElement
{
    private List<UITweener> listTween = new List<UITweener>();

    public TweenElement(Transform main, TweentriggerType type, bool isReset, bool isForward, int group)
    {
        UITweener[] tweens = main.GetComponentsInChildren<UITweener>(true);
        for (int i = 0; i < tweens.Length; i++)
        {
            if (tweens[i].triggerType == type && tweens[i].group == group)
            {
                listTween.Add(tweens[i]);
                if (isReset)
                {
                    tweens[i].ResetToBeginning();
                }
                else
                {
                    tweens[i].Play(isForward);
                }
            }
        }
    }

    /// <summary>
    /// Stops every tweener of the element and returns null.
    /// </summary>
    public TweenElement DoClear()
    {
        for (int i = 0; i < listTween.Count; i++)
        {
            listTween[i].enabled = false;
        }
        listTween.Clear();
        return null;
    }

    /// <summary>
    /// Stops the tweeners of this trigger type and group; returns the element, or null when none
    /// is left in it.
    /// </summary>
    public TweenElement DoClear(TweentriggerType type, int group)
    {
        for (int i = listTween.Count - 1; i >= 0; i--)
        {
            if (listTween[i].triggerType == type && listTween[i].group == group)
            {
                listTween[i].enabled = false;
                listTween.RemoveAt(i);
            }
        }
        return listTween.Count > 0 ? this : null;
    }
}
