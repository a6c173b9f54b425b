using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints the SpriteRenderer or UI Graphic on this object.
/// </summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    private Graphic graphic;
    private SpriteRenderer spriteRenderer;
    private bool isCached;

    protected override void OnUpdate(float factor)
    {
        if (!isCached)
        {
            isCached = true;
            graphic = GetComponent<Graphic>();
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        Color color = Color.Lerp(from, to, factor);
        if (graphic != null)
        {
            graphic.color = color;
        }
        if (spriteRenderer != null)
        {
            spriteRenderer.color = color;
        }
    }
}
