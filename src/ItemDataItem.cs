using UnityEngine;
using LocalModels.Bean;
using System.Collections.Generic;

/// <summary>
/// An equipment item's table row plus its saved copies, level, unlock, new and equip state. An
/// equipped item adds the values of its level rows 1..Level to the player.
/// </summary>
public class ItemDataItem : DataItemBase
{
    private ItemList_Item data;
    private int num;
    private int level;
    private int levelUpSpend;
    private bool isUnlock;
    private bool isNew;
    private bool isEquip;

    private List<int> listFunction;
    /// <summary>
    /// Copies needed for the next level, keyed by this item's ItemID (from the current level's
    /// row).
    /// </summary>
    public Dictionary<int, int> DicLevelUpItem;

    private List<string> listDes;
    private List<int> listDesValue;

    private string numKey = string.Empty;
    private string levelKey = string.Empty;
    private string unlockKey = string.Empty;
    private string newKey = string.Empty;
    private string equipKey = string.Empty;

    public ItemDataItem(ItemList_Item data)
    {
        this.data = data;
        numKey = PlayerPrefsTools.ItemData + "Num_" + data.ItemID;
        levelKey = PlayerPrefsTools.ItemData + "Level_" + data.ItemID;
        unlockKey = PlayerPrefsTools.ItemData + "Unlock_" + data.ItemID;
        newKey = PlayerPrefsTools.ItemData + "New_" + data.ItemID;
        equipKey = PlayerPrefsTools.ItemData + "Equip_" + data.ItemID;

        listFunction = SplitIntList(data.FunctionID, ';');

        num = PlayerPrefsTools.GetInt(numKey, 0);
        // Items start at level 1, so the table needs item rows from level 1 up.
        Level = PlayerPrefsTools.GetInt(levelKey, 1);
        isUnlock = PlayerPrefsTools.GetBool(unlockKey, false);
        isNew = PlayerPrefsTools.GetBool(newKey, false);
        // Loaded into the field: the bonus of an equipped item is already in the saved player data.
        isEquip = PlayerPrefsTools.GetBool(equipKey, false);

        listDes = SplitList(LanguageManager.ToString(data.Des), ';');
        listDesValue = SplitIntList(data.DesValue, ',');
    }

    public ItemList_Item Data
    {
        get { return data; }
    }

    /// <summary>
    /// Copies held. Every set is saved and raises OnItemNumChange with the ItemID; the first copy
    /// also unlocks the item, marks it new and raises OnItemUnlock.
    /// </summary>
    public int Num
    {
        get { return num; }
        set
        {
            num = value;
            PlayerPrefsTools.SetData(numKey, num);
            if (!isUnlock && num > 0)
            {
                isUnlock = true;
                PlayerPrefsTools.SetData(unlockKey, isUnlock);
                isNew = true;
                PlayerPrefsTools.SetData(newKey, isNew);
                EventDispatcher.Instance.InvokeTrigger("OnItemUnlock", data.ItemID);
            }
            EventDispatcher.Instance.InvokeTrigger("OnItemNumChange", data.ItemID);
            EventDispatcher.Instance.InvokeTrigger("OnItemEquipChange", null);
        }
    }

    public int Level
    {
        get { return level; }
        // Every set saves the level and takes the spend and needed copies from that level's row.
        set
        {
            level = value;
            PlayerPrefsTools.SetData(levelKey, level);
            LevelUpDataItem dataItem = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataByLevel(level, data.ItemID, LevelUpType.Item);
            levelUpSpend = (int)dataItem.LevelUpSpend;
            DicLevelUpItem = dataItem.DicLevelUpItem;
        }
    }

    /// <summary>
    /// Diamonds for the next level; 0 means max level.
    /// </summary>
    public int LevelUpSpend
    {
        get { return levelUpSpend; }
    }

    public bool IsUnlock
    {
        get { return isUnlock; }
    }

    /// <summary>
    /// Saved; set on unlock and cleared when the item is first clicked.
    /// </summary>
    public bool IsNew
    {
        get { return isNew; }
        set
        {
            isNew = value;
            PlayerPrefsTools.SetData(newKey, isNew);
            EventDispatcher.Instance.InvokeTrigger("OnItemEquipChange", null);
        }
    }

    /// <summary>
    /// Unlocked, not at max level and holding the copies the next level needs.
    /// </summary>
    public bool IsLevelUp
    {
        get { return isUnlock && levelUpSpend != 0 && num >= DicLevelUpItem[data.ItemID]; }
    }

    /// <summary>
    /// Saved. Equipping adds the values of rows 1..Level, unequipping takes them off again.
    /// </summary>
    public bool IsEquip
    {
        get { return isEquip; }
        set
        {
            isEquip = value;
            PlayerPrefsTools.SetData(equipKey, isEquip);
            for (int i = 1; i <= level; i++)
            {
                LevelUpDataItem levelData = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataByLevel(i, data.ItemID, LevelUpType.Item);
                for (int j = 0; j < listFunction.Count; j++)
                {
                    GameTools.AttributeChange(listFunction[j], levelData.listFunctionValue[j], isEquip);
                }
            }
            EventDispatcher.Instance.InvokeTrigger("OnItemEquipStateChange", null);
            EventDispatcher.Instance.InvokeTrigger("OnItemEquipChange", null);
        }
    }

    /// <summary>
    /// Moves to the next level's row; an equipped item also gains that row's values. Without a
    /// next row nothing changes. The caller pays diamonds and copies.
    /// </summary>
    public void OnItemLevelUp()
    {
        LevelUpDataItem nextLevelData = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataByLevel(Level + 1, data.ItemID, LevelUpType.Item);
        if (nextLevelData != null)
        {
            Level++;
            if (isEquip)
            {
                for (int i = 0; i < listFunction.Count; i++)
                {
                    GameTools.AttributeChange(listFunction[i], nextLevelData.listFunctionValue[i], true);
                }
            }
        }
    }

    public string GetDes
    {
        get { return JoinDes(listDes, listDesValue, Level); }
    }
}
