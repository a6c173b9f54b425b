/*
 * Moves the object in its parent's space; a factor of 0.5 puts it halfway from from to to.
 */
using UnityEngine;

/// <summary>
/// Tweens transform.localPosition.
/// </summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}
