using System.Collections;
using UnityEngine;

/// <summary>
/// Pools Transforms. Each spawn method differs only in the Resources folder it loads from.
/// </summary>
public class PoolPrefab : GameObjectPool<Transform>
{
    // Use this for initialization
    void Start()
    {
    }
    #region 特效
    /// <summary>
    /// 生成特效
    /// </summary>
    /// <param name="spawnName">spawnName 生成的名字</param>
    /// <param name="mParent">mParent 挂载</param>
    /// <param name="pos">pos 世界坐标</param>
    /// <param name="mAutoDestroyTime">0没有效果不会销毁 0.1自动销毁时间</param>
    /// <returns></returns>
    public Transform DoSpawnEffect(string spawnName, Transform mParent, Vector3 pos, float mAutoDestroyTime = 0)
    {
        // Spwan applies pos as the local position under mParent.
        return DoSpawn<Transform>(spawnName, mParent, GameConfigs.ResourcesPath_Effect, pos, mAutoDestroyTime);
    }
    #endregion
    #region 鱼
    /// <summary>
    /// 生成鱼
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="spawnName"></param>
    /// <param name="mParent"></param>
    /// <param name="pos"></param>
    /// <param name="mAutoDestroyTime"></param>
    /// <returns></returns>
    public T DoSpawnFish<T>(string spawnName, Transform mParent, Vector3 pos, float mAutoDestroyTime = 0)
    {
        return DoSpawn<T>(spawnName, mParent, GameConfigs.ResourcesPath_Prefab_Fish, pos, mAutoDestroyTime);
    }
    #endregion
    #region 船
    /// <summary>
    /// 生成船
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="spawnName"></param>
    /// <param name="mParent"></param>
    /// <param name="pos"></param>
    /// <param name="mAutoDestroyTime"></param>
    /// <returns></returns>
    public T DoSpawnShip<T>(string spawnName, Transform mParent, Vector3 pos, float mAutoDestroyTime = 0)
    {
        return DoSpawn<T>(spawnName, mParent, GameConfigs.ResourcesPath_Prefab_Ship, pos, mAutoDestroyTime);
    }
    #endregion
    #region 道具
    /// <summary>
    /// 生成道具
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="spawnName"></param>
    /// <param name="mParent"></param>
    /// <param name="pos"></param>
    /// <param name="mAutoDestroyTime"></param>
    /// <returns></returns>
    public T DoSpawnItem<T>(string spawnName, Transform mParent, Vector3 pos, float mAutoDestroyTime = 0)
    {
        return DoSpawn<T>(spawnName, mParent, GameConfigs.ResourcesPath_UIItem, pos, mAutoDestroyTime);
    }
    #endregion
    #region 箱子
    /// <summary>
    /// 生成箱子
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="spawnName"></param>
    /// <param name="mParent"></param>
    /// <param name="pos"></param>
    /// <param name="mAutoDestroyTime"></param>
    /// <returns></returns>
    public T DoSpawnBox<T>(string spawnName, Transform mParent, Vector3 pos, float mAutoDestroyTime = 0)
    {
        return DoSpawn<T>(spawnName, mParent, GameConfigs.ResourcesPath_Box, pos, mAutoDestroyTime);
    }
    #endregion

    /// <summary>
    /// A nonzero mAutoDestroyTime returns the object to the pool after that many seconds. Zero
    /// keeps it out until DoDeSpawn is called. The result is the T component of the spawned
    /// Transform.
    /// </summary>
    private T DoSpawn<T>(string spawnName, Transform mParent, string path, Vector3 pos, float mAutoDestroyTime = 0)
    {
        Transform trans = Spwan(spawnName, mParent, pos, Quaternion.identity, path);
        if (mAutoDestroyTime != 0)
        {
            // The timer runs as a coroutine on this pool, so disabling or destroying the pool's
            // GameObject stops the pending return.
            StartCoroutine(YieldDestory(trans, mAutoDestroyTime));
        }
        return trans.GetComponent<T>();
    }
    IEnumerator YieldDestory(Transform mObj, float mTime)
    {
        yield return new WaitForSeconds(mTime);
        DoDeSpawn(mObj);
    }
    /// <summary>
    /// Returned objects are deactivated rather than parked off-screen.
    /// </summary>
    public void DoDeSpawn(Transform trans)
    {
        Despwan(trans, true);
    }
}
