/*
 * Holds one turntable config row as loaded, with no parsing or saved state.
 */
using LocalModels.Bean;
using UnityEngine;

public class TurntableData : DataItemBase
{
    private TurntableConfig_Item data;
    public TurntableData(TurntableConfig_Item mData)
    {
        Data = mData;
    }

    public TurntableConfig_Item Data
    {
        get { return data; }
        set { data = value; }
    }

}
