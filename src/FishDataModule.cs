using UnityEngine;
using System.Collections.Generic;
using LocalModels.Bean;

/// <summary>
/// One FishDataItem per fish row, also split by type for the catalogue.
/// </summary>
public class FishDataModule : DataModuleBase
{
    private IList<Fish_Item> list;
    private List<FishDataItem> listData = new List<FishDataItem>();
    public List<FishDataItem> listNormalData = new List<FishDataItem>();
    public List<FishDataItem> listSpecialData = new List<FishDataItem>();
    public List<FishDataItem> listBossData = new List<FishDataItem>();

    public FishDataModule()
    {
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetFish_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            FishDataItem fish = new FishDataItem(list[i]);
            listData.Add(fish);
            if (fish.FishType == FishType.Normar)
            {
                listNormalData.Add(fish);
            }
            else if (fish.FishType == FishType.Special)
            {
                listSpecialData.Add(fish);
            }
            else if (fish.FishType == FishType.Boss)
            {
                listBossData.Add(fish);
            }
        }
    }

    /// <summary>
    /// The player's saved star total: the stars claimed for each fish caught at least once.
    /// </summary>
    public static int Stars
    {
        get
        {
            return PlayerPrefsTools.GetInt(PlayerPrefsTools.FishData + "Stars", 0);
        }
        set
        {
            PlayerPrefsTools.SetData(PlayerPrefsTools.FishData + "Stars", value);
        }
    }

    /// <summary>
    /// First fish of this level and type, or null.
    /// </summary>
    public FishDataItem GetDataByLevel(int level, FishType type = FishType.Normar)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.Level == level && listData[i].FishType == type)
            {
                return listData[i];
            }
        }
        return null;
    }
}
