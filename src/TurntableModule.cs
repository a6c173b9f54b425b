/*
 * Loads every turntable config row, wraps each in TurntableData and finds one by its Id with a
 * linear scan.
 */
using LocalModels.Bean;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class TurntableModule : DataModuleBase {

    private IList<TurntableConfig_Item> list;
    public List<TurntableData> listTurntableData = new List<TurntableData>();

    public TurntableModule()
    {
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetTurntableConfig_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            TurntableData td = new TurntableData(list[i]);
            listTurntableData.Add(td);
        }
    }

    public TurntableData GetDataByID(int itemId)
    {
        for (int i = 0; i < listTurntableData.Count; i++)
        {
            // Returns the first match, or null when no row has the Id.
            if (itemId == listTurntableData[i].Data.Id)
            {
                return listTurntableData[i];
            }
        }

        return null;
    }

}
