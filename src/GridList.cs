/*
 * Lays out pooled GridItem rows down a vertical list under this transform. Each add re-reads the
 * active children, spawns a row below the screen at startPos, then moves it to the slot below the
 * last active row. Removing a row slides the children after it up by one row pitch before the row
 * returns to the pool. Positions are derived from counting active children, so rows must be added
 * and removed through this class to stay aligned.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

//GridList中的cell不能改变状态
public class GridList : MonoBehaviour
{
    List<GameObject> listItem = new List<GameObject>();//队列
    public float CellHeight;//item高度
    public float Spacing;//间距
    Vector3 startPos = new Vector3(0, -810, 0);//初始位置（屏幕之外）
    /// <summary>
    /// Rows sit CellHeight + Spacing apart, going down from this Y value.
    /// </summary>
    float startPosY = 405;//起始Y坐标
    //获取现在所有队列
    private void GetAllChild()
    {
        // Rebuilt on each add so the count matches the current active children; inactive pooled
        // children are skipped.
        listItem.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                listItem.Add(transform.GetChild(i).gameObject);
            }
        }
    }
    #region 不同类型加item
    //添加CheF
    public GridItem AddItem(CrewDataItem data)
    {
        // Each public overload spawns a row and then hands its data to the matching OnRefreshItem
        // overload.
        GridItem item = AddItem();
        item.OnRefreshItem(data);
        return item;
    }
    //添加cell
    public GridItem AddItem(string data)
    {
        GridItem item = AddItem();
        item.OnRefreshItem(data);
        return item;
    }
    public GridItem AddItem(RewardType data, int openTime)
    {
        GridItem item = AddItem();
        item.OnRefreshItem(data,openTime);
        return item;
    }
    //添加cell
    public GridItem AddItem(FishDataItem data)
    {
        GridItem item = AddItem();
        item.OnRefreshItem(data);
        return item;
    }
    //添加子item
    private GridItem AddItem()
    {
        GetAllChild();
        // The row starts at startPos below the visible area, and OnMove then takes it to its slot.
        GridItem item = PoolManager.instance.poolPrefab.DoSpawnItem<GridItem>("GridItem", transform, startPos, 0);
        // Inactive, pooled children are not counted. With two rows, height 100 and spacing 10, the
        // new row goes to 405 - 110 * 2 = 185; the first row of an empty grid goes to 405.
        float lastRowY = startPosY - (CellHeight + Spacing) * (listItem.Count - 1);
        float posY = lastRowY - (CellHeight + Spacing);
        item.OnMove(new Vector3(0, posY, 0));
        return item;
    }
    #endregion

    //删除子item
    public void RemoveItem(GridItem item)
    {
        if (item == null)
        {
            return;
        }
        bool passedRemoved = false;
        for (int i = 0; i < transform.childCount; i++)
        {
            // Children are walked in sibling order. Once the removed row is found, each later
            // child, active or not, moves up by CellHeight + Spacing, for example 110 for height
            // 100 and spacing 10. Earlier rows stay where they are.
            if (transform.GetChild(i).GetHashCode() == item.transform.GetHashCode())
            {
                passedRemoved = true;
            }
            else
            {
                if (passedRemoved)
                {
                    transform.GetChild(i).GetComponent<GridItem>().OnMove(new Vector3(0, transform.GetChild(i).localPosition.y + CellHeight + Spacing, 0));
                }
            }
        }
        // The row's own DoDeSpawn runs first, and then the pool takes back its transform.
        item.DoDeSpawn();
        PoolManager.instance.poolPrefab.DoDeSpawn(item.transform);
        // This clears only the parameter, not the caller's reference.
        item = null;
    }
}
