/*
 * Spawns a shoal: a coroutine places the formula-given number of normal fish for the current map's
 * fish level. It adds one every 0.05 seconds, each at a random x and moving at the fast speed.
 */
using System.Collections;
using UnityEngine;


public class ShoalOfFish : MonoBehaviour
{

    public void LoadFish()
    {
        StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        int fishCount = NumericalFormula.GetShoalOfFishNumber();
        int fishLevel = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData().Data.FishLevel;
        FishDataItem fishItem = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(fishLevel, FishType.Normar);
        for (int i = 0; i < fishCount; i++)
        {
            yield return new WaitForSeconds(0.05f);
            FishShadow item = PoolManager.instance.poolPrefab.DoSpawnFish<FishShadow>("FishShadow", transform, Vector3.zero, 0);
            // RefreshFish must come first, because OnReset re-applies the stored data and a fish
            // just taken from the pool needs that data set.
            item.RefreshFish(fishItem);
            item.OnReset(0, true);
            item.OnMove(GameConfigs.speed_Fast);
        }


    }
}
