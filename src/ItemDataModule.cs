using UnityEngine;
using System.Collections.Generic;
using LocalModels.Bean;

/// <summary>
/// One ItemDataItem per item row, each loading its own saved state.
/// </summary>
public class ItemDataModule : DataModuleBase
{
    private IList<ItemList_Item> list;
    public List<ItemDataItem> listData = new List<ItemDataItem>();

    public ItemDataModule()
    {
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetItemList_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new ItemDataItem(list[i]));
        }
    }

    /// <summary>
    /// First item with this ItemID, or null.
    /// </summary>
    public ItemDataItem GetDataById(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.ItemID == id)
            {
                return listData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Equipped items, or with false every item not equipped, locked ones included.
    /// </summary>
    public List<ItemDataItem> GetDataList(bool isEquip)
    {
        List<ItemDataItem> list = new List<ItemDataItem>();
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].IsEquip == isEquip)
            {
                list.Add(listData[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// Unlocked items that are not equipped.
    /// </summary>
    public List<ItemDataItem> GetUnLockUnEquipData()
    {
        List<ItemDataItem> list = new List<ItemDataItem>();
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].IsUnlock && !listData[i].IsEquip)
            {
                list.Add(listData[i]);
            }
        }
        return list;
    }
}
