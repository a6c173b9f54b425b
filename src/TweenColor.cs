/*
 * Tints the SpriteRenderer on this object from one colour to another as the factor goes from 0 to
 * 1. The renderer is found on the first update.
 */
using UnityEngine;

/// <summary>
/// Tints the SpriteRenderer on this object.
/// </summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    private SpriteRenderer spriteRenderer;

    protected override void OnUpdate(float factor)
    {
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        spriteRenderer.color = Color.Lerp(from, to, factor);
    }
}
