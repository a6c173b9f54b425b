/*
 * Wraps one level-up table row and parses its text columns. The semicolon-separated function
 * values become a string list, the gold cost becomes a double, and the item column becomes an
 * id-to-count dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using LocalModels.Bean;

public class LevelUpDataItem : DataItemBase
{
    private LevelUp_Item data;
    private LevelUpType type;
    private double levelUpSpend;

    public Dictionary<int, int> DicLevelUpItem = new Dictionary<int, int>();
    public List<string> listFunctionValue = new List<string>();

    public LevelUpDataItem(LevelUp_Item data)
    {
        Data = data;
        Type = (LevelUpType)data.LevelUpType;
        // Empty entries, such as those from a trailing ';', are dropped, so index i lines up with
        // the i-th function of a skill.
        string[] functionValue = data.FunctionValue.Split(';');
        for (int i = 0; i < functionValue.Length; i++)
        {
            if (!string.IsNullOrEmpty(functionValue[i]))
            {
                listFunctionValue.Add(functionValue[i]);
            }
        }

        // double.Parse throws if the gold text is not a number.
        LevelUpSpend = double.Parse(data.LevelUpGold);

        string[] levelUpItemID = data.LevelUpItemID.Split(';');
        // A value with no ';' splits into one token and leaves the dictionary empty. Otherwise the
        // first token is parsed as the item id and the second as its count.
        if (levelUpItemID.Length > 1)
        {
            for (int i = 0; i < levelUpItemID.Length; i++)
            {
                if (!string.IsNullOrEmpty(levelUpItemID[i]))
                {
                    int id = int.Parse(levelUpItemID[0]);
                    int count = int.Parse(levelUpItemID[1]);
                    DicLevelUpItem[id] = count;
                }
            }
        }
    }

    public LevelUp_Item Data
    {
        get { return data; }
        set { data = value; }
    }
    public LevelUpType Type
    {
        get { return type; }
        set { type = value; }
    }
    public double LevelUpSpend
    {
        get { return levelUpSpend; }
        set { levelUpSpend = value; }
    }
}
