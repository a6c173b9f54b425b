/*
 * Keeps reusable instances of Resources prefabs, grouped by name, so objects can be taken out and
 * returned instead of created and destroyed. Spwan and addDisPool both load a prefab from path
 * plus name on first use and cache it by name. Spwan then takes a pooled instance from dicPool or
 * instantiates one, records it in dicOpen and places it under the caller's parent. Despwan moves
 * an instance from dicOpen back to dicPool under the pool root, either deactivated or parked high
 * above the scene. Awake must run before addDisPool or Despwan so that root exists, and Clear
 * destroys every tracked instance in both maps.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// T is the pooled asset type; when it is a GameObject or a Component, parenting, placement and
/// activation act on the underlying GameObject.
/// </summary>
[System.Serializable]
public class GameObjectPool<T> : MonoBehaviour where T : UnityEngine.Object
{
    /// <summary>
    /// 根容器
    /// </summary>
    public Transform root = null;

    /// <summary>
    /// Both counters grow by 100 for each object parked while active and wrap to 0 once past
    /// 999999; only DesPointY affects the parked position.
    /// </summary>
    private float DesPointY;
    private float DesPointX;

    /// <summary>
    /// 预设体
    /// </summary>
    private List<T> listPrefab = new List<T>();
    /// <summary>
    /// Prefab cache keyed by the name passed to Spwan or addDisPool; the first successful load for
    /// a name is kept for good.
    /// </summary>
    protected Dictionary<string, T> listPrefabName = new Dictionary<string, T>();

    //外部调用的集合
    public Dictionary<string, List<T>> dicOpen = new Dictionary<string, List<T>>();
    //内部缓存的集合
    public Dictionary<string, List<T>> dicPool = new Dictionary<string, List<T>>();

    /// <summary>
    /// When true, each new instance is marked DontDestroyOnLoad so it survives scene loads.
    /// </summary>
    public bool dontDestroyOnLoad = true;

    /// <summary>
    /// Hook for subclasses, called at the end of Awake after root has been created.
    /// </summary>
    protected virtual void initInfo()
    {

    }

    /// <summary>
    /// Creates the pool root as a child of this object, named after the concrete type, e.g.
    /// PoolRoot(PoolPrefab); a subclass overriding Awake must call the base so root is set.
    /// </summary>
    protected virtual void Awake()
    {
        //添加缓存节点
        GameObject root = AddChildNew(transform);
        root.name = string.Format("PoolRoot({0})", this.GetType().Name);
        this.root = root.transform;

        initInfo();
    }

    private GameObject AddChildNew(Transform parent)
    {
        var obj = new GameObject();
        obj.transform.parent = parent;

        return obj;
    }

    /// <summary>
    /// 获取缓存池中的对象
    /// </summary>
    /// <param name="mName">对象名称</param>
    /// <returns>获取到的对象</returns>
    public T Spwan(string mName, Transform mParent, Vector3 mPosition, Quaternion mRotation,string mPath)
    {
        #region 获取预设体
        // The first request for a name loads and caches the prefab from mPath+mName. Later
        // requests ignore mPath. A name that loads nothing is not cached.
        if (!listPrefabName.ContainsKey(mName))
        {
            T tmpPrefab = Resources.Load<T>(string.Format("{0}{1}", mPath, mName));
            if (tmpPrefab != null)
            {
                listPrefab.Add(tmpPrefab);
                listPrefabName.Add(mName, tmpPrefab);
            }
        }
        #endregion

        #region 从缓存池获取
        T obj = null;

        if (listPrefabName.ContainsKey(mName))
        {
            // Reuse takes the oldest returned instance first, since index 0 is removed and returns
            // are appended at the end.
            if (dicPool.ContainsKey(mName) && dicPool[mName].Count > 0)
            {
                obj = dicPool[mName][0];
                dicPool[mName].RemoveAt(0);
            }
            else
            {
                //根据预制体实例化
                obj = GameObject.Instantiate(listPrefabName[mName]);
                // The instance is renamed to the key because Despwan finds its list by name;
                // renaming it while in use stops it from being returned.
                obj.name = mName;
                if (dontDestroyOnLoad)
                {
                    GameObject.DontDestroyOnLoad(obj);
                }
            }

            //存放到外部使用的集合中
            if (!dicOpen.ContainsKey(mName))
            {
                dicOpen[mName] = new List<T>();
            }
            // Only instances listed in dicOpen are accepted by Despwan; anything else is ignored
            // on return.
            dicOpen[mName].Add(obj);

            //重置位置信息
            if (obj is GameObject || obj is Component)
            {
                GameObject go = null;
                if (obj is GameObject)
                    go = obj as GameObject;
                else if (obj is Component)
                {
                    go = (obj as Component).gameObject;
                }

                // Position and rotation are local to mParent, and scale is reset to one in case it
                // changed while the object was in use.
                go.transform.parent = mParent;
                go.transform.localPosition = mPosition;
                go.transform.localRotation = mRotation;
                go.transform.localScale = Vector3.one;
                //激活对象
                go.SetActive(true);
            }
        }
        else
        {
            // When no prefab loads, this logs and the method returns null, so callers must check
            // the result.
            Debug.LogError(string.Format("内存池中不存在名称为：{0}的预制体，请先添加后再获取。", mName));
        }
        #endregion

        return obj;
    }

    /// <summary>
    /// Pre-warms the pool with num deactivated instances; a num of zero or less adds nothing.
    /// </summary>
    public void AddDisPools(string mName, string mPath, int num)
    {
        for (int i = 0; i < num; i++)
        {
            addDisPool(mName, mPath, true);
        }
    }

    /// <summary>
    /// Adds one instance straight to dicPool without passing through dicOpen: a fresh copy of the
    /// prefab, or mObject when given, renamed to mName either way.
    /// </summary>
    public T addDisPool(string mName, string mPath, Boolean useActive = false, T mObject = null)
    {
        #region 获取预设体
        if (!listPrefabName.ContainsKey(mName))
        {
            T tmpPrefab = Resources.Load<T>(string.Format("{0}{1}", mPath, mName));
            if (tmpPrefab != null)
            {
                listPrefab.Add(tmpPrefab);
                listPrefabName.Add(mName, tmpPrefab);
            }
        }
        #endregion

        #region 预先缓存
        T obj = null;
        if (listPrefabName.ContainsKey(mName))
        {
            if (mObject == null)
            {
                obj = GameObject.Instantiate(listPrefabName[mName]);
                if (dontDestroyOnLoad)
                {
                    GameObject.DontDestroyOnLoad(obj);
                }
            }
            else
            {
                // A supplied object is pooled under mName and will later be handed out by Spwan
                // for that key.
                obj = mObject;
            }

            obj.name = mName;

            //存放到内部缓存的集合中
            if (!dicPool.ContainsKey(mName))
            {
                dicPool[mName] = new List<T>();
            }
            dicPool[mName].Add(obj);

            //重置位置信息
            if (obj is GameObject || obj is Component)
            {
                GameObject go = null;
                if (obj is GameObject)
                    go = obj as GameObject;
                else if (obj is Component)
                {
                    go = (obj as Component).gameObject;
                }

                go.transform.parent = root;
                // Deactivated objects keep their position; objects left active are moved out of
                // view instead.
                if (useActive)
                {
                    go.SetActive(false);
                }
                else
                {
                    //重置位置信息
                    DesPointY += 100;
                    DesPointX += 100;

                    if (DesPointY > 999999)//防止表的数量较多
                    {
                        DesPointY = 0;
                    }

                    if (DesPointX > 999999)//防止表的数量较多
                    {
                        DesPointX = 0;
                    }

                    // Each object parked while active sits 100 higher than the previous one,
                    // starting at 10100, e.g. the third at 10300, with X and Z at 0.
                    go.transform.position = new Vector3(0, 10000 + DesPointY, 0);
                }

            }
        }
        else
        {
            Debug.LogError(string.Format("内存池中不存在名称为：{0}的预制体，请先添加后再获取。", mName));
        }
        #endregion

        return obj;
    }

    /// <summary>
    /// 将对象缓存至对象池中
    /// </summary>
    /// <param name="mObj">被缓存的对象</param>

    public void Despwan(T mObj, Boolean useActive = false)
    {
        // Null input is ignored.
        if (mObj == null)
        {
            return;
        }

        string name = mObj.name;

        //检测集合中是否存在该对象
        if (this.dicOpen.ContainsKey(name))
        {
            // Objects not handed out by Spwan, or already returned, are skipped, so returning the
            // same object twice does not add it to dicPool twice.
            if (dicOpen[name].Contains(mObj))
            {
                //从dicOpen中移除
                dicOpen[name].Remove(mObj);

                if (!dicPool.ContainsKey(name))
                {
                    dicPool[name] = new List<T>();
                }
                dicPool[name].Add(mObj);

                //重置位置信息
                if (mObj is GameObject || mObj is Component)
                {
                    GameObject go = null;
                    if (mObj is GameObject)
                        go = mObj as GameObject;
                    else if (mObj is Component)
                    {
                        go = (mObj as Component).gameObject;
                    }
                    // With useActive the object is hidden before reparenting; otherwise it stays
                    // active and is moved high above the scene below.
                    if (useActive)
                    {
                        go.SetActive(false);
                    }

                    go.transform.parent = root;
                    if (!useActive)
                    {
                        //重置位置信息
                        DesPointY += 100;
                        DesPointX += 100;

                        if (DesPointY > 999999)//防止表的数量较多
                        {
                            DesPointY = 0;
                        }

                        if (DesPointX > 999999)//防止表的数量较多
                        {
                            DesPointX = 0;
                        }

                        go.transform.position = new Vector3(0, 10000 + DesPointY, 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Destroys every instance, in use or pooled, and empties both maps; cached prefabs stay
    /// loaded, so later spawns still work.
    /// </summary>
    public void Clear()
    {
        ClearDic(dicOpen);
        ClearDic(dicPool);
    }

    protected void ClearDic(Dictionary<string, List<T>> mDic)
    {
        foreach (var item in mDic.Values)
        {
            for (int i = 0; i < item.Count; i++)
            {
                if (item[i] != null)
                {
                    // For a component the whole GameObject is destroyed, not just the component.
                    Destroy(item[i] is Component ? (item[i] as Component).gameObject : item[i]);
                }
            }
            item.Clear();
        }
        mDic.Clear();
    }
}
