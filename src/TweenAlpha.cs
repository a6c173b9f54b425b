using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens the alpha of the UI Graphic on this object.
/// </summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private Graphic graphic;

    protected override void OnUpdate(float factor)
    {
        if (graphic == null)
        {
            graphic = GetComponent<Graphic>();
        }
        Color color = graphic.color;
        color.a = from + (to - from) * factor;
        graphic.color = color;
    }
}
