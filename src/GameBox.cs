using UnityEngine;

/// <summary>
/// A reward box drifting on the sea. Its tweens move it; catching it with the net adds a box of
/// its type to the box bar.
/// </summary>
public class GameBox : MonoBehaviour
{
    private RewardType rewardType;

    public void RefreshBox(RewardType type)
    {
        rewardType = type;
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
