/*
 * Wraps one map row. Its DiamondRound text becomes a minimum and a maximum, and its open cost
 * becomes LevelUpSpend.
 */
using UnityEngine;
using LocalModels.Bean;

public class MapDataItem : DataItemBase
{
    private Map_Item data;
    private int minDiamond;
    private int maxDiamond;
    private double levelUpSpend;

    public MapDataItem(Map_Item data)
    {
        Data = data;
        // DiamondRound must hold at least two ';'-separated integers; for example, "5;20" gives 5
        // and 20. Fewer tokens throw an index error.
        string[] diamondRound = data.DiamondRound.Split(';');
        MinDiamond = int.Parse(diamondRound[0]);
        MaxDiamond = int.Parse(diamondRound[1]);

        // The cost is parsed as a long and stored widened to double.
        LevelUpSpend = long.Parse(data.OpenSend);
    }

    public Map_Item Data
    {
        get { return data; }
        set { data = value; }
    }

    public int MinDiamond
    {
        get { return minDiamond; }
        set { minDiamond = value; }
    }
    public int MaxDiamond
    {
        get { return maxDiamond; }
        set { maxDiamond = value; }
    }
    public double LevelUpSpend
    {
        get { return levelUpSpend; }
        set { levelUpSpend = value; }
    }

}
