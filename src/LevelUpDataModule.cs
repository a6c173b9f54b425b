/*
 * Loads every level-up row once, wraps each in a LevelUpDataItem and sorts it into the crew, skill
 * or item list by its type. Lookups then scan only the list for the requested type. They find
 * either the row matching a level and ID, or the highest level an ID reaches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;

public class LevelUpDataModule : DataModuleBase
{

    private IList<LevelUp_Item> list;
    public List<LevelUpDataItem> listCrewData = new List<LevelUpDataItem>();
    public List<LevelUpDataItem> listSkillData = new List<LevelUpDataItem>();
    public List<LevelUpDataItem> listItemData = new List<LevelUpDataItem>();

    public LevelUpDataModule()
    {
        // The rows come from the local model manager held by DataModuleManger.
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetLevelUp_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            LevelUpDataItem lud = new LevelUpDataItem(list[i]);
            // Rows of any other type go into none of the lists, so the lookups can't find them.
            if (lud.Type == LevelUpType.Crew)
            {
                listCrewData.Add(lud);
            }
            else if (lud.Type == LevelUpType.Skill)
            {
                listSkillData.Add(lud);
            }
            else if (lud.Type == LevelUpType.Item)
            {
                listItemData.Add(lud);
            }
        }
    }

    /// <summary>
    /// Returns the first row in the type's list whose Level and ID both match. It returns null when
    /// none does or when the type is none of the three; SkillDataItem reads a null here as no next
    /// level.
    /// </summary>
    public LevelUpDataItem GetDataByLevel(int level,int levelID ,LevelUpType type)
    {
        if (type == LevelUpType.Skill)
        {
            for (int i = 0; i < listSkillData.Count; i++)
            {
                if (level == listSkillData[i].Data.Level && levelID == listSkillData[i].Data.ID)
                {
                    return listSkillData[i];
                }
            }
        }
        else if (type == LevelUpType.Crew)
        {
            for (int i = 0; i < listCrewData.Count; i++)
            {
                if (level == listCrewData[i].Data.Level && levelID == listCrewData[i].Data.ID)
                {
                    return listCrewData[i];
                }
            }
        }
        else if (type == LevelUpType.Item)
        {
            for (int i = 0; i < listItemData.Count; i++)
            {
                if (level == listItemData[i].Data.Level && levelID == listItemData[i].Data.ID)
                {
                    return listItemData[i];
                }
            }
        }
        return null;
    }


    /// <summary>
    /// Returns the largest Level among rows with this ID; for example, rows at levels 1, 2 and 3
    /// for ID 5 give 3. With no matching row, or an unlisted type, the result is 0.
    /// </summary>
    public int GetDataMaxLevel(int id, LevelUpType type)
    {
        int maxLevel = 0;
        if (type == LevelUpType.Skill)
        {
            for (int i = 0; i < listSkillData.Count; i++)
            {
                if (id == listSkillData[i].Data.ID && listSkillData[i].Data.Level > maxLevel)
                {
                    maxLevel = listSkillData[i].Data.Level;
                }
            }
        }
        else if (type == LevelUpType.Crew)
        {
            for (int i = 0; i < listCrewData.Count; i++)
            {
                if (id == listCrewData[i].Data.ID && listCrewData[i].Data.Level>maxLevel)
                {
                    maxLevel = listCrewData[i].Data.Level;
                }
            }
        }
        else if (type == LevelUpType.Item)
        {
            for (int i = 0; i < listItemData.Count; i++)
            {
                if (id == listItemData[i].Data.ID && listItemData[i].Data.Level > maxLevel)
                {
                    maxLevel = listItemData[i].Data.Level;
                }
            }
        }
        return maxLevel;
    }

}
