/*
 * Loads every task row as a TaskDataItem and finds one by ID, or the one whose ID equals the
 * player's NowTaskID.
 */
using UnityEngine;
using System.Collections;
using LocalModels.Bean;
using System.Collections.Generic;

public class TaskDataModule : DataModuleBase
{
    private IList<TaskList_mission> list;
    public List<TaskDataItem> listData = new List<TaskDataItem>();

    public TaskDataModule()
    {
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetTaskList_missionModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new TaskDataItem(list[i]));
        }
    }

    public TaskDataItem GetDataById(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.ID==id)
            {
                return listData[i];
            }
        }
        return null;
    }

    public TaskDataItem GetNowTaskData()
    {
        for (int i = 0; i < listData.Count; i++)
        {
            // Reads NowTaskID on every call; once it passes the last task ID, the result is null.
            if (listData[i].Data.ID==Singletons<PlayerInfo>.Instance.NowTaskID)
            {
                return listData[i];
            }
        }
        return null;
    }

}
