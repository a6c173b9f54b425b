/*
 * Read-only wrapper around one prop config row, fixed at construction.
 */
using UnityEngine;
using LocalModels.Bean;

public class PropConfigDataItem : DataItemBase
{
    private PropConfig_Item data;
    public PropConfigDataItem(PropConfig_Item data)
    {
        this.data = data;
    }
    public PropConfig_Item Data
    {
        get { return data; }
    }
}
