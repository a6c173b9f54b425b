using UnityEngine;
using LocalModels.Bean;

/// <summary>
/// A fish's table row with its type and sell price parsed, and whether it has ever been caught.
/// </summary>
public class FishDataItem : DataItemBase
{
    private Fish_Item data;
    private FishType fishType;
    private double baseSellPrice;
    private bool isFishing;

    private string isFishingKey = string.Empty;

    public FishDataItem(Fish_Item data)
    {
        this.data = data;
        fishType = (FishType)data.FishType;
        baseSellPrice = double.Parse(data.BaseSellPrice);
        isFishingKey = PlayerPrefsTools.FishData + "IsFishing_" + data.ID;
        isFishing = PlayerPrefsTools.GetBool(isFishingKey, false);
    }

    public Fish_Item Data
    {
        get { return data; }
    }

    public FishType FishType
    {
        get { return fishType; }
    }

    public double BaseSellPrice
    {
        get { return baseSellPrice; }
    }

    /// <summary>
    /// Set at the first catch. It is saved (SaveIsFishing) when its stars are claimed in
    /// GetFishStarView, so a star not claimed before quitting comes again with the next catch.
    /// </summary>
    public bool IsFishing
    {
        get { return isFishing; }
        set { isFishing = value; }
    }

    public void SaveIsFishing()
    {
        PlayerPrefsTools.SetData(isFishingKey, isFishing);
    }
}
