/*
 * Loads every skill row as a SkillDataItem, each restoring its own saved level, and finds one by
 * SkillID.
 */
using UnityEngine;
using System.Collections;
using LocalModels.Bean;
using System.Collections.Generic;

public class SkillDataModule : DataModuleBase
{

    private IList<SkillList_Item> list;
    public List<SkillDataItem> listData = new List<SkillDataItem>();

    public SkillDataModule()
    {
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetSkillList_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new SkillDataItem(list[i]));
        }
    }


    public SkillDataItem GetDataByID(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.SkillID == id)
            {
                return listData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Despite its name, this matches on SkillID exactly like GetDataByID and returns the same
    /// item.
    /// </summary>
    public SkillDataItem GetDataByLevel(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.SkillID == id)
            {
                return listData[i];
            }
        }
        return null;
    }


}
