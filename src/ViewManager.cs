/*
 * Opens, tracks and closes UI views, keeping one instance per view type under UIRoot. OpenView
 * loads a view prefab on the first request and reuses it afterwards, closes the mutex views, and
 * lifts its canvas above every other view. The OnViewClose listener re-enables touch once only the
 * main view is active and resets hidden canvases to the base order. SetRoot must be called before
 * the first OpenView so that new views get a parent and the close listener is registered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面管理器
/// </summary>
public class ViewManager : Singletons<ViewManager>
{
    /// <summary>
    /// UIRoot节点
    /// </summary>
    public Transform UIRoot;

    /// <summary>
    /// 存储所有已经生成的界面
    /// </summary>
    private List<ViewBase> listView = new List<ViewBase>();
    /// <summary>
    /// 存储所有已经生成的界面
    /// </summary>
    private Dictionary<string, ViewBase> dicView = new Dictionary<string, ViewBase>();

    /// <summary>
    /// 存储互斥界面
    /// </summary>
    private List<ViewBase> listMutexView = new List<ViewBase>();

    //界面排序基础值
    private int baseOrder = 100;


    public void SetRoot(Transform root)
    {
        UIRoot = root;

        // Each OnViewClose event dispatched later runs the touch and sort-order reset below.
        EventDispatcher.Instance.AddListenerTrigger("OnViewClose", OnViewClose);
    }


    /// <summary>
    /// 打开指定UI
    /// </summary>
    /// <typeparam name="T">打开界面类型</typeparam>
    /// <param name="values">打开界面时传入的参数</param>
    /// <returns>返回打开的界面对象，可能是新生成，可能是已经存在</returns>
    public T OpenView<T>(params object[] values) where T : ViewBase
    {
        ViewBase view = null;
        // The key is the full type name, so each view type has at most one instance, and its
        // prefab must carry that name, e.g. MainView loads Prefab/Game/UI/View/MainView.
        string viewName = typeof(T).ToString();

        if (dicView.ContainsKey(viewName))
        {
            view = dicView[viewName];

            if (view.IsMutex)
            {
                // All mutex views are closed, this one included, before OnOpen below reopens it.
                CloseAllMutexView();
            }

        }
        else
        {
            //加载资源
            view = ResourceManager.Load<T>(GameConfigs.ResourcesPath_UIView + viewName);
            //生成界面
            view = GameObject.Instantiate(view as T);
            view.transform.parent = UIRoot;
            view.transform.localPosition = Vector3.zero;
            view.transform.localScale = Vector3.one;

            //保存界面到集合
            dicView[viewName] = view;
            listView.Add(view);


            if (view.IsMutex)
            {
                listMutexView.Add(view);
                CloseAllMutexView();
            }

            UIAdaptivePoivt adaptivePivot = view.GetComponent<UIAdaptivePoivt>();
            if (adaptivePivot == null)
            {
                adaptivePivot = view.gameObject.AddComponent<UIAdaptivePoivt>();
                // The added pivot adapts to UIRoot's RectTransform; a prefab that already has the
                // component keeps its own setup.
                adaptivePivot.AdaptiveToObject(Singletons<ViewManager>.Instance.UIRoot.GetComponent<RectTransform>());
            }
        }
        view.OnOpen(values);

        // With views at 100 and 110, a non-main view opened next gets 120; reopening the top view
        // raises it again, since GetMaxOrder counts its own order. The main view always returns to
        // 100.
        if (view.canvas != null)
        {
            if (view is MainView)
            {
                view.canvas.sortingOrder = baseOrder;
            }
            else
            {
                //设置ui排序 以防匣子压住UI
                view.canvas.sortingOrder = GetMaxOrder() + 10;
            }
        }
        
        if (!(view is MainView))
        {
            // Any non-main view turns touch off until OnViewClose finds no other non-main view
            // active.
            TouchManager.Instance.isTouch = false;
        }
        return (T)view;
    }


    /// <summary>
    /// Highest canvas order among the tracked views, never below baseOrder.
    /// </summary>
    private int GetMaxOrder() 
    {
        int max = baseOrder;

        for (int i = 0; i < listView.Count; i++)
        {
             if (listView[i].canvas != null)
            {
                if (listView[i].canvas.sortingOrder > max )
                {
                    max = listView[i].canvas.sortingOrder;
                }
            }
        }
        return max;
    }

    /// <summary>
    /// Unknown types are ignored, and a closed view stays in the maps, so a later OpenView reuses
    /// it.
    /// </summary>
    public void CloseView<T>()
    {
        string viewName = typeof(T).ToString();

        if (dicView.ContainsKey(viewName))
        {
            dicView[viewName].OnClose();
        }
    }

    public T GetView<T>() where T : ViewBase
    {
        string viewName = typeof(T).ToString();

        if (dicView.ContainsKey(viewName))
        {
            return (T)dicView[viewName];
        }
        // Null when the view was never opened or after Clear.
        return null;
    }

    void CloseAllMutexView()
    {
        for (int i = 0; i < listMutexView.Count; i++)
        {
            listMutexView[i].OnClose();
        }
    }

    private void OnViewClose(object value)
    {
        bool canTouch = true;
        // Only activeSelf is checked, so a view that is active itself but sits under a hidden
        // parent still blocks touch.
        foreach (var item in dicView)
        {
            if (!(item.Value is MainView) && item.Value.gameObject.activeSelf)
            {
                canTouch = false;
                break;
            }
        }


        // Hidden views drop back to baseOrder, so sort orders do not keep climbing by 10 with
        // every open.
        for (int i = 0; i < listView.Count; i++)
        {
            if (listView[i].canvas != null && !listView[i].gameObject.activeSelf)
            { 
                listView[i].canvas.sortingOrder = baseOrder;
            }
        }

        TouchManager.Instance.isTouch = canTouch;
    }

    /// <summary>
    /// Destroys every view object and empties all lists, so the next OpenView loads fresh prefabs;
    /// the close listener stays registered.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < listView.Count; i++)
        {
            GameObject.Destroy(listView[i].gameObject);
            listView[i] = null;
        }
        listView.Clear();
        dicView.Clear();
        listMutexView.Clear();
    }
}
