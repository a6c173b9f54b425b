/*
 * Wraps one ship row and parses its LevelUpConsume text into the double LevelUpSpend.
 */
using UnityEngine;
using LocalModels.Bean;

public class ShipDataItem : DataItemBase
{
    private Ship_Item data;
    private double levelUpSpend;

    public ShipDataItem(Ship_Item data)
    {
        Data = data;
        // double.Parse throws if the text is not numeric.
        LevelUpSpend = double.Parse(data.LevelUpConsume);
    }

    public Ship_Item Data
    {
        get { return data; }
        set { data = value; }
    }

    public double LevelUpSpend
    {
        get { return levelUpSpend; }
        set { levelUpSpend = value; }
    }

}
