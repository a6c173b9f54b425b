/*
 * Loads every map row as a MapDataItem in table order and answers lookups on that list. It can
 * search by map level, by the player's current or next map level, or by the fish level a map
 * assigns to each fish type. It also reports the last map's level as the maximum. Each search
 * returns the first match or null.
 */
using UnityEngine;
using System.Collections;
using LocalModels.Bean;
using System.Collections.Generic;

public class MapDataModule : DataModuleBase
{

    private IList<Map_Item> list;
    public List<MapDataItem> listData = new List<MapDataItem>();

    public MapDataModule()
    {
        list = Singletons<DataModuleManger>.Instance.localModelManager.GetMap_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new MapDataItem(list[i]));
        }
    }


    public MapDataItem GetDataByLevel(int level)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.MapLevel == level)
            {
                return listData[i];
            }
        }
        return null;
    }

    public MapDataItem GetNowMapData()
    {
        for (int i = 0; i < listData.Count; i++)
        {
            // Reads the player's NowMapLevel on every call, so the result follows level changes
            // without a reload.
            if (listData[i].Data.MapLevel == Singletons<PlayerInfo>.Instance.NowMapLevel)
            {
                return listData[i];
            }
        }
        return null;
    }

    public MapDataItem GetNextMapData()
    {
        for (int i = 0; i < listData.Count; i++)
        {
            // Returns null on the last map, as no map has NowMapLevel + 1.
            if (listData[i].Data.MapLevel == Singletons<PlayerInfo>.Instance.NowMapLevel+1)
            {
                return listData[i];
            }
        }
        return null;
    }

    public int GetMaxMapLevel()
    {
        // Takes the level of the last row, so the table must be ordered by level; an empty list
        // throws.
        return listData[listData.Count - 1].Data.MapLevel;
    }


    public MapDataItem GetDataByFishLevel(int fishLevel,FishType type)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            // The fish type picks which level column is compared. Any other type never matches and
            // yields null.
            switch (type)
            {
                case FishType.Normar:
                    if (listData[i].Data.FishLevel == fishLevel)
                    {
                        return listData[i];
                    }
                    break;
                case FishType.Special:
                    if (listData[i].Data.SpecialFishLevel == fishLevel)
                    {
                        return listData[i];
                    }
                    break;
                case FishType.Boss:
                    if (listData[i].Data.BossFishLevel == fishLevel)
                    {
                        return listData[i];
                    }
                    break;
            }
        }
        return null;
    }


}
