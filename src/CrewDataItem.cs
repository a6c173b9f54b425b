using UnityEngine;
using LocalModels.Bean;
using System.Collections.Generic;

/// <summary>
/// A crew member's table row plus its saved level and unlock state, with cost and upgrade logic.
/// Levels are bought with diamonds; the level 0 row's price is also the unlock price.
/// </summary>
public class CrewDataItem : DataItemBase
{
    private CrewList_Item data;
    private int level;
    private int levelUpSpend;
    private bool isUnLock;

    private List<int> listFunction;

    private List<string> listDes;
    private List<int> listDesValue;

    private string crewLevelKey = string.Empty;
    private string crewUnLockKey = string.Empty;

    public CrewDataItem(CrewList_Item data)
    {
        crewLevelKey = PlayerPrefsTools.CrewData + "Level_" + data.ID;
        crewUnLockKey = PlayerPrefsTools.CrewData + "UnLock_" + data.ID;
        // Data must be set before Level, because the Level setter reads data.ID.
        this.data = data;

        listFunction = SplitIntList(data.FunctionID, ';');

        // The setter loads the spend of the saved level, so the table needs a level 0 row.
        Level = PlayerPrefsTools.GetInt(crewLevelKey, 0);
        isUnLock = PlayerPrefsTools.GetBool(crewUnLockKey, false);

        // Same format as skills: description lines split by ';', their values by ','.
        listDes = SplitList(LanguageManager.ToString(data.Des), ';');
        listDesValue = SplitIntList(data.DesValue, ',');
    }

    public CrewList_Item Data
    {
        get { return data; }
    }

    public int Level
    {
        get { return level; }
        // Every set saves the level and takes LevelUpSpend (diamonds) from that level's row.
        set
        {
            level = value;
            PlayerPrefsTools.SetData(crewLevelKey, level);
            LevelUpDataItem dataItem = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataByLevel(level, data.ID, LevelUpType.Crew);
            levelUpSpend = (int)dataItem.LevelUpSpend;
        }
    }

    /// <summary>
    /// Diamonds for the next level; 0 means the crew member is at max level.
    /// </summary>
    public int LevelUpSpend
    {
        get { return levelUpSpend; }
    }

    /// <summary>
    /// Reachable because its map was reached. Worked out again from the maps at every start.
    /// </summary>
    public bool IsOpen { get; set; }

    /// <summary>
    /// Saved. Unlocking counts the crew member, advances a crew task and raises OnCrewUnLock with
    /// this item, which adds its cell to the main view.
    /// </summary>
    public bool IsUnLock
    {
        get { return isUnLock; }
        set
        {
            isUnLock = value;
            PlayerPrefsTools.SetData(crewUnLockKey, isUnLock);
            if (isUnLock)
            {
                CrewDataModule.CrewUnlockCount++;
                GameTools.SetTaskProgress(TaskType.CrewCount);
                EventDispatcher.Instance.InvokeTrigger("OnCrewUnLock", this);

                SDKManager.LogQuest(data.ID, QuestStatus.START, ZALBEDORPoint.CrewUnLockCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.CrewUnLockCount, data.ID.ToString());
                SDKManager.LogByBranch(ZALBEDORPoint.CrewUnLockCount, data.ID.ToString());
            }
        }
    }

    /// <summary>
    /// Moves to the next level's row and applies its values. Without a next row nothing changes.
    /// The caller pays the diamonds.
    /// </summary>
    public void OnCrewLevelUp()
    {
        LevelUpDataItem nextLevelData = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataByLevel(Level + 1, data.ID, LevelUpType.Crew);
        if (nextLevelData != null)
        {
            Level++;
            for (int i = 0; i < listFunction.Count; i++)
            {
                GameTools.AttributeChange(listFunction[i], nextLevelData.listFunctionValue[i], true);
            }

            SDKManager.LogQuest(data.ID, QuestStatus.START, ZALBEDORPoint.CrewLevelUpCount);
            SDKManager.LogByFlurry(ZALBEDORPoint.CrewLevelUpCount, data.ID.ToString());
            SDKManager.LogByBranch(ZALBEDORPoint.CrewLevelUpCount, data.ID.ToString());
        }
    }

    public string GetDes
    {
        get { return JoinDes(listDes, listDesValue, Level); }
    }
}
