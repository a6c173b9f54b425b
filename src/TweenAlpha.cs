using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens the alpha of the UI Graphic, SpriteRenderer or CanvasGroup on this object.
/// </summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private Graphic graphic;
    private SpriteRenderer spriteRenderer;
    private CanvasGroup canvasGroup;
    private bool isCached;

    protected override void OnUpdate(float factor)
    {
        if (!isCached)
        {
            isCached = true;
            graphic = GetComponent<Graphic>();
            spriteRenderer = GetComponent<SpriteRenderer>();
            canvasGroup = GetComponent<CanvasGroup>();
        }
        float alpha = from + (to - from) * factor;
        if (graphic != null)
        {
            Color color = graphic.color;
            color.a = alpha;
            graphic.color = color;
        }
        if (spriteRenderer != null)
        {
            Color color = spriteRenderer.color;
            color.a = alpha;
            spriteRenderer.color = color;
        }
        if (canvasGroup != null)
        {
            canvasGroup.alpha = alpha;
        }
    }
}
