using UnityEngine;

/// <summary>
/// A catch animation spawned from the pool. Play starts it and, playTime seconds of real time
/// later, it returns itself to the pool. Real time, because a boss catch runs at timeScale 0.1.
/// </summary>
public class AnimationBase : MonoBehaviour
{
    public float playTime = 1f;

    private float mTime;
    private bool isPlaying;
    private float mTimeScale;
    private bool isChecked;
    private bool isSlowed;

    public void Play()
    {
        mTime = 0f;
        isPlaying = true;
        mTimeScale = Time.timeScale;
        isChecked = false;
        isSlowed = false;
    }

    private void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        // BossFish.DoDeSpawn lowers timeScale right after Play "while the catch plays". A catch
        // that sees the scale drop before its first frame owns that slow-down and puts the scale
        // back to 1 when it ends; other catches leave it alone (guide 7 runs at 0.5).
        if (!isChecked)
        {
            isChecked = true;
            isSlowed = Time.timeScale < mTimeScale;
        }
        mTime += Time.unscaledDeltaTime;
        if (mTime >= playTime)
        {
            isPlaying = false;
            if (isSlowed)
            {
                Time.timeScale = 1f;
            }
            PoolManager.instance.poolPrefab.DoDeSpawn(transform);
        }
    }
}
