/*
 * Loads all prop config rows and picks the one whose VideoCount equals the saved
 * PropDataModule.GetPropVideoCount value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;

public class PropConfigDataModule : DataModuleBase
{
    private IList<PropConfig_Item> list;
    public List<PropConfigDataItem> listData = new List<PropConfigDataItem>();

    public PropConfigDataModule()
    {
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetPropConfig_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new PropConfigDataItem(list[i]));
        }
    }

    public PropConfigDataItem GetDataByVideoCount()
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.VideoCount == PropDataModule.GetPropVideoCount)
            {
                return listData[i];
            }
        }
        // With no match, such as a count past the table's end, the last row is used; an empty list
        // throws here.
        return listData[listData.Count-1];
    }

}
