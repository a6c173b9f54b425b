/*
 * Loads every ship row as a ShipDataItem and finds one by its Level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using LocalModels.Bean;
public class ShipDataModule : DataModuleBase
{
    private IList<Ship_Item> list;
    public List<ShipDataItem> listData = new List<ShipDataItem>();

    public ShipDataModule()
    {
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetShip_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            ShipDataItem sdi = new ShipDataItem(list[i]);
            listData.Add(sdi);
        }
    }
    public ShipDataItem GetDataByLevel(int level)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            // Returns the first row with the level, or null past the last ship level, so callers
            // must check for null.
            if (listData[i].Data.Level==level)
            {
                return listData[i];
            }
        }
        return null;
    }
}
