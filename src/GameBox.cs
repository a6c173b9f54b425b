using UnityEngine;

/// <summary>
/// A reward box drifting on the sea. Its tweens move it; catching it with the net adds a box of
/// its type to the box bar.
/// </summary>
public class GameBox : MonoBehaviour
{
    private RewardType rewardType;

    /// <summary>
    /// Called after the spawn has started the drift tween; a box reused from the pool starts that
    /// tween again from its beginning.
    /// </summary>
    public void RefreshBox(RewardType type)
    {
        rewardType = type;
        UITweener[] tweens = GetComponents<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
        {
            if (tweens[i].enabled)
            {
                tweens[i].ResetToBeginning();
            }
        }
    }

    /// <summary>
    /// Raises OnGetBox with the box's RewardType and returns the box to the pool.
    /// </summary>
    public void GetBox()
    {
        EventDispatcher.Instance.InvokeTrigger("OnGetBox", rewardType);
        PoolManager.instance.poolPrefab.DoDeSpawn(transform);
    }
}
