/*
 * Draws a progress bar by resizing a sprite in proportion to a value from 0 to 1.
 */
using UnityEngine;
public class GameProcess : MonoBehaviour
{
    public SpriteRenderer sp;
    public float max;
    public float min;
    void Start()
    {

    }
    private float t;
    public void SetValue(float process)
    {
        process = Mathf.Clamp(process, 0, 1);
        // The width is (max - min) × process, and x is set to half that width. For max 10, min 2
        // and 0.5, the width is 4 and x is 2.
        sp.size = new Vector2((max - min) * (process), sp.size.y);
        transform.localPosition = new Vector3((max - min) * (process) * 0.5f, 0, 0);
    }
}
