using UnityEngine;

/// <summary>
/// NGUI-style tween driven by Update in scaled time. The factor runs from 0 (from) to 1 (to) over
/// duration seconds, forward or in reverse; delay is waited before the first step after a reset.
/// Disabling the component stops it. TweenElement plays the tweeners whose triggerType and group
/// match; an _onOpen tweener also plays forward from the beginning each time its object is shown.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public TweentriggerType triggerType = TweentriggerType._none;
    public int group;
    public float duration = 1f;
    public float delay;
    /// <summary>
    /// Read by TweenLoop: such tweeners are restarted each loop and their delays make its period.
    /// </summary>
    public bool isNewLoop;

    private float mFactor;
    private bool mForward = true;
    private bool mPlaying;
    private bool mStarted;
    private float mDelay;
    private bool mEnabling;

    private void OnEnable()
    {
        // Play sets mEnabling so that enabling the component from Play is not taken for a show.
        if (triggerType == TweentriggerType._onOpen && !mEnabling)
        {
            ResetToBeginning();
            Play(true);
        }
    }

    private void Update()
    {
        if (!mPlaying)
        {
            return;
        }
        if (!mStarted)
        {
            mStarted = true;
            mDelay = delay;
        }
        if (mDelay > 0f)
        {
            mDelay -= Time.deltaTime;
            return;
        }
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor = Mathf.Clamp01(mForward ? mFactor + step : mFactor - step);
        OnUpdate(mFactor);
        if (mFactor == (mForward ? 1f : 0f))
        {
            mPlaying = false;
        }
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void Play(bool forward)
    {
        mForward = forward;
        mPlaying = true;
        mEnabling = true;
        enabled = true;
        mEnabling = false;
    }

    /// <summary>
    /// Puts the tween at its beginning (from; with isReverse, at to, the beginning of a reverse
    /// play) and shows it there at once. It keeps playing if it was.
    /// </summary>
    public void ResetToBeginning(bool isReverse = false)
    {
        mStarted = false;
        mFactor = isReverse ? 1f : 0f;
        OnUpdate(mFactor);
    }

    /// <summary>
    /// Applies the value at factor (0 = from, 1 = to).
    /// </summary>
    protected abstract void OnUpdate(float factor);
}
