using UnityEngine;
using System.Collections.Generic;
using LocalModels.Bean;

/// <summary>
/// One CrewDataItem per crew row, each loading its own saved level and unlock state.
/// </summary>
public class CrewDataModule : DataModuleBase
{
    private IList<CrewList_Item> list;
    public List<CrewDataItem> listData = new List<CrewDataItem>();

    /// <summary>
    /// Unlocked crew members, counted at load and raised by each unlock. It is the progress of
    /// crew tasks.
    /// </summary>
    public static int CrewUnlockCount;

    public CrewDataModule()
    {
        CrewUnlockCount = 0;
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetCrewList_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            CrewDataItem crew = new CrewDataItem(list[i]);
            listData.Add(crew);
            if (crew.IsUnLock)
            {
                CrewUnlockCount++;
            }
        }
    }

    /// <summary>
    /// First crew member with this ID, or null.
    /// </summary>
    public CrewDataItem GetDataByID(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.ID == id)
            {
                return listData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Unlocked crew members in table order.
    /// </summary>
    public List<CrewDataItem> GetUnlockListData()
    {
        List<CrewDataItem> list = new List<CrewDataItem>();
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].IsUnLock)
            {
                list.Add(listData[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// The crew member offered a free level by video is the first unlocked one, in table order,
    /// that is not at max level.
    /// </summary>
    public bool IsVideoCrew(int crewId)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].IsUnLock && listData[i].LevelUpSpend != 0)
            {
                return listData[i].Data.ID == crewId;
            }
        }
        return false;
    }
}
