/*
 * Boss fish: a pooled fish shadow whose hit points drive a progress slider and floating damage
 * text. When it dies it pays gold, logs analytics, plays a catch animation and goes back to the
 * pool. RefreshFish sets the starting hit points, and other code lowers Hp to deal damage.
 */
using UnityEngine;

public class BossFish : FishShadowBase
{
    private float maxHp;
    public GameProcess slider;
    private int hp;

    private AddGoldTip damageTip;
    public int Hp 
    {
        get
        {
            return hp;
        }
        set 
        {
            // The damage shown is the drop from the old value. For example, hp 100 set to 70 gives
            // 30 and a slider value of 0.7, because maxHp is a float and the division is not
            // integer.
            int damage = hp - value;
            hp = value;
            slider.SetValue(hp/maxHp);
            // No tip appears when hp is set back to full, as RefreshFish does on spawn.
            if (value!=maxHp)
            {
                damageTip = PoolManager.instance.poolPrefab.DoSpawnItem<AddGoldTip>("AddGoldTip", GameManager.instance.canvas.transform, GameTools.WorldToUIPos(transform.position), 1);
                damageTip.Show("-"+damage.ToString(), string.Empty,false);
            }

            // Damage to zero or below clamps hp to 0, then pays the boss fishing price in gold and
            // despawns the boss.
            if (hp <= 0)
            {
                hp = 0;
                SDKManager.LogByBranch(ZALBEDORPoint.BOSSdeadCount, FishData.Data.Level.ToString());
                SDKManager.LogByFlurry(ZALBEDORPoint.BOSSdeadCount, FishData.Data.Level.ToString());
                SDKManager.LogQuest(FishData.Data.Level, QuestStatus.START, ZALBEDORPoint.BOSSdeadCount);

                Singletons<PlayerInfo>.Instance.Gold += NumericalFormula.FishingPrice(FishType.Boss, false);
                DoDeSpawn();

                // IsFishing is set and GetFishStar is raised only while this fish data's IsFishing
                // is still false.
                if (!FishData.IsFishing)
                {
                    FishData.IsFishing = true;
                    EventDispatcher.Instance.InvokeTrigger("GetFishStar", FishData);
                }
            }
        }
    }

    public override void RefreshFish(FishDataItem fishData)
    {
        base.RefreshFish(fishData);
        PlaySoundManager.Instance.PlayAudio("BOSS_appear");
        // maxHp must be set before Hp, because the setter divides by it and compares against it.
        maxHp = fishData.Data.HP;
        Hp = fishData.Data.HP;
        slider.SetValue(1);
    }


    public override void DoDeSpawn()
    {

        FishAnimation ani = PoolManager.instance.poolPrefab.DoSpawnFish<FishAnimation>(FishData.Data.FishPrefab, transform.parent, transform.localPosition, 0);
        ani.Play();
        PlaySoundManager.Instance.PlayAudio("catchboss");
        // Slows the whole game clock to a tenth while the catch animation plays.
        Time.timeScale = 0.1f;
        MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
        GameManager.instance.BackGroundColorChange(mapData.Data.BGColor, false);
       
        base.DoDeSpawn();   
    }
}
