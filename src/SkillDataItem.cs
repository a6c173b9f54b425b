/*
 * Tracks one skill's saved level and the highest level it has reached, with the gold cost for its
 * current level looked up in the skill rows of LevelUpDataModule. Leveling up applies each of the
 * skill's attribute functions with the next level row's value and logs analytics. Resetting
 * reverses every level's values down to 1 and sets the level to 0. The localized description is
 * split into lines, and each line's XXX is filled from the matching description value at the
 * current level.
 */
using UnityEngine;
using LocalModels.Bean;
using System.Collections.Generic;

public class SkillDataItem : DataItemBase
{
    private SkillList_Item data;
    private int level;
    private double levelUpSpend;
    private int maxLevel;

    public List<int> ListFunction = new List<int>();

    private List<string> listDes = new List<string>();
    private List<int> listDesValue = new List<int>();

    private string skillLevelKey = string.Empty;
    private string skillMaxLevelKey = string.Empty;

    public SkillDataItem(SkillList_Item data)
    {
        // Keys are per SkillID, so two rows with the same SkillID would share saved state.
        skillLevelKey = "SkillData_Level_" + data.SkillID;
        skillMaxLevelKey = "SkillData_MaxLevel_" + data.SkillID;
        // Data must be set before Level below, since the Level setter reads data.SkillID.
        Data = data;

        string[] functionID = data.FunctionID.Split(';');
        for (int i = 0; i < functionID.Length; i++)
        {
            if (!string.IsNullOrEmpty(functionID[i]))
            {
                ListFunction.Add(int.Parse(functionID[i]));
            }
        }

        // Assigning through the property saves the level back and loads its spend. So a skill
        // level-up row must exist for every reachable level, including 0, or the lookup returns
        // null and the setter throws.
        Level = PlayerPrefsTools.GetInt(skillLevelKey, 0);


        string[] desLines = LanguageManager.ToString(data.Des).Split(';');
        for (int i = 0; i < desLines.Length; i++)
        {
            if (!string.IsNullOrEmpty(desLines[i]))
            {
                listDes.Add(desLines[i]);
            }
        }

        // Values are split on ',' while description lines are split on ';'. Value i fills line i,
        // so there must be at least as many values as lines.
        string[] desValues = data.DesValue.Split(',');
        for (int i = 0; i < desValues.Length; i++)
        {
            if (!string.IsNullOrEmpty(desValues[i]))
            {
                listDesValue.Add(int.Parse(desValues[i]));
            }
        }

        maxLevel = PlayerPrefsTools.GetInt(skillMaxLevelKey, 0);

    }

    public SkillList_Item Data
    {
        get { return data; }
        set { data = value; }
    }

    public int Level
    {
        get { return level; }
        // Every change saves the level and sets LevelUpSpend to the cost on the row for the new
        // level.
        set 
        {
            level = value;
            PlayerPrefsTools.SetData(skillLevelKey, level);
            LevelUpDataItem dataItem = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataByLevel(level,data.SkillID, LevelUpType.Skill);
            LevelUpSpend = dataItem.LevelUpSpend;
        }
    }

    public double LevelUpSpend
    {
        get { return levelUpSpend; }
        set { levelUpSpend = value; }
    }

    public bool OnSkillLevelUp()
    {
        // No row for the next level means the skill is at its maximum, and the method returns
        // false with no change.
        LevelUpDataItem nextLevelData = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataByLevel(Level + 1, data.SkillID, LevelUpType.Skill);
        if (nextLevelData != null)
        {
            PlaySoundManager.Instance.PlayAudio("ship_lvlup");
            GameManager.instance.Ship.PlayLevelUpEffect();
            GameManager.instance.Ship.PlayLevelUpSpriteTwn();
            // The increment goes through the setter, so the new level is saved and its spend
            // loaded before the attributes change.
            Level++;
            GameTools.SetTaskProgress(TaskType.LevelUpSkill);

            // Function i takes value i from the next level's row, so that row needs a value for
            // each function.
            for (int i = 0; i < ListFunction.Count; i++)
            {
                GameTools.AttributeChange(ListFunction[i], nextLevelData.listFunctionValue[i], true);
            }

            if (Level > maxLevel)
            {
                maxLevel = Level;
                PlayerPrefsTools.SetData(skillMaxLevelKey, maxLevel);
            }


            // Ends with the SkillID of the last skill in the player's list that has a level above
            // 0, which is not necessarily the largest ID.
            int maxSkillID = 0;
            for (int i = 0; i < Singletons<PlayerInfo>.Instance.listSkill.Count; i++)
            {

                if (Singletons<PlayerInfo>.Instance.listSkill[i].Level > 0)
                {
                    maxSkillID = Singletons<PlayerInfo>.Instance.listSkill[i].data.SkillID;
                }
            }

            if (maxSkillID != 0)
            {
                int savedMaxSkillID = PlayerPrefsTools.GetInt("SkilledgenumSkillID", 0);
                // The Skilledgenum events are sent only when that ID exceeds the saved one, so
                // each ID is logged at most once.
                if (maxSkillID > savedMaxSkillID)
                {
                    PlayerPrefsTools.SetData("SkilledgenumSkillID", maxSkillID);
                    SDKManager.LogQuest(maxSkillID, QuestStatus.START, ZALBEDORPoint.Skilledgenum);
                    SDKManager.LogByFlurry(ZALBEDORPoint.Skilledgenum, maxSkillID.ToString());
                    SDKManager.LogByBranch(ZALBEDORPoint.Skilledgenum, maxSkillID.ToString());
                }
            }

            
            SDKManager.LogQuest(data.SkillID, QuestStatus.START, ZALBEDORPoint.SkillLevelUpCount);
            SDKManager.LogByFlurry(ZALBEDORPoint.SkillLevelUpCount, data.SkillID.ToString());
            SDKManager.LogByBranch(ZALBEDORPoint.SkillLevelUpCount, data.SkillID.ToString());



            return true;
        }
        return false;
    }

    public void OnSkillReset()
    {
        // Walks from the current level down to 1, removing each level's values; for example, level
        // 3 reverses rows 3, 2 and 1.
        for (int i = level; i > 0; i--)
        {
            LevelUpDataItem levelData = GetLevelUpData(i);
            for (int j = 0; j < ListFunction.Count; j++)
            {
                GameTools.AttributeChange(ListFunction[j], levelData.listFunctionValue[j], false);
            }
        }
        // Level 0 is saved and its spend reloaded, which again needs a row for level 0.
        Level = 0;
    }

    private LevelUpDataItem GetLevelUpData(int level)
    {
        return Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataByLevel(level, data.SkillID, LevelUpType.Skill);
    }
    public string GetDes
    {
        get
        {
            string des = string.Empty;
            for (int i = 0; i < listDes.Count; i++)
            {
                // GameTools.DesValueString turns the paired value and the current level into text,
                // which replaces each line's XXX. Lines are joined with '\n', with no break after
                // the last one.
                des += listDes[i].Replace("XXX", GameTools.DesValueString(listDesValue[i], Level));
                if (i != listDes.Count - 1)
                {
                    des += "\n";
                }
            }
            return des;
        }
    }

    public bool CheckIsLevelUp()
    {
        // A spend of 0 never allows a level-up; otherwise the player's gold must be at least the
        // spend.
        if (levelUpSpend!=0&&Singletons<PlayerInfo>.Instance.Gold>=levelUpSpend)
        {
            return true;
        }
        return false;
    }

}
