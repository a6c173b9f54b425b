/*
 * Recycles objects that reach this wall's 2D trigger, choosing the action by the collider's tag.
 * Shoal and special fish shadows are despawned, while other fish shadows are reset and sent moving
 * again. Boxes and boss fish go back to the pool, and a boss fish also restores the current map's
 * background colour. Seagulls despawn themselves and log one event to three SDK calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameWall : MonoBehaviour,ITriggerEnter2D
{
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "FishShadow")
        {
            // The trigger collider sits on a child, and FishShadowBase sits on its parent.
            var item = collision.transform.parent.GetComponent<FishShadowBase>();
            if (item.isShoalOfFish || item.FishData.FishType == FishType.Special)
            {
                item.DoDeSpawn();
            }
            else
            {
                item.OnReset(0, false);
                item.OnMove(0);
            }
        }
        else if (collision.tag == "Box")
        {
            PoolManager.instance.poolPrefab.DoDeSpawn(collision.transform);
        }
        else if (collision.tag == "BossFish")
        {
            // The boss fish's collider is a child, so its parent is returned to the pool.
            PoolManager.instance.poolPrefab.DoDeSpawn(collision.transform.parent);
            var mapData =Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
            // Brings the background back to the current map's colour, passing false to
            // BackGroundColorChange.
            GameManager.instance.BackGroundColorChange(mapData.Data.BGColor, false);
        }
        else if (collision.tag == "Seagull")
        {
            var item = collision.GetComponent<Seagull>();
            item.DoDespan();
            // This clears only the local variable.
            item = null;

            SDKManager.LogClickZALBEDOR(ZALBEDORPoint.seagullGetCount);
            SDKManager.LogByFlurry(ZALBEDORPoint.seagullGetCount);
            SDKManager.LogByBranch(ZALBEDORPoint.seagullGetCount);

        }
    }
}
