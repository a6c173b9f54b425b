/*
 * Loads all prop rows as PropDataItems, each with its own saved count, and finds one by Id or by
 * type. It also keeps the game-wide GetPropVideoCount in PlayerPrefs, which PropConfigDataModule
 * reads to choose a config row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
public class PropDataModule : DataModuleBase
{
    private IList<PropList_Item> list;
    public List<PropDataItem> listData = new List<PropDataItem>();

    public PropDataModule()
    {
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetPropList_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new PropDataItem(list[i]));
        }
    }

    public static int GetPropVideoCount
    {
        get
        {
            // Defaults to 0 when nothing is saved.
            return PlayerPrefsTools.GetInt("GetPropVideoCount_",0);
        }
        set
        {
            PlayerPrefsTools.SetData("GetPropVideoCount_",value);
        }
    }


    public PropDataItem GetDataByID(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.Id==id)
            {
                return listData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first prop of the type, so when types repeat the later props are never returned;
    /// null if none match.
    /// </summary>
    public PropDataItem GetDataByType(PropItemType type)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Type==type)
            {
                return listData[i];
            }
        }
        return null;
    }
}
