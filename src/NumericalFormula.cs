/*
 * Static formulas for rewards, counts, intervals and probabilities, each combining bonuses read
 * from the PlayerInfo singleton with GameConfigs constants and data-module rows. Gold formulas
 * share a final step that scales by EarningBonus as a percent, then floors or rounds.
 * GetOffLineGold estimates automatic catches using GetAutoFishingTime, and GetBoxRewardGold builds
 * on GetOffLineGold, so changing either formula also changes box gold. No state is kept; apart
 * from the random rolls, results depend only on current player and table data.
 */
using UnityEngine;

public class NumericalFormula {

    // 钓鱼收获金币类型
    public static double FishingPrice(FishType fishType, bool isAuto = false)
    {
        double gold = 0;

        // 地图数据 默认打的鱼都是 当前等以下的鱼
        MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
        int fishLevel = mapData.Data.FishLevel;

        // 鱼数据
        FishDataItem fishData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(fishLevel, fishType);

        // 获得随机
        int random = GameTools.GetRandomForInt(Singletons<PlayerInfo>.Instance.MinAddFishBody, Singletons<PlayerInfo>.Instance.MaxAddFishBody);

        // Take AddAllGoldReward 1, EarningsMultiple 2, BaseSellPrice 10, AddFishingGold 0.5 and a
        // roll of 1: 1 × 2 × 10 × 2.5 = 50. EarningBonus 20 then gives 60 after the floor, and
        // isAuto returns 180.
        gold = Singletons<PlayerInfo>.Instance.AddAllGoldReward
            * Singletons<PlayerInfo>.Instance.EarningsMultiple
            * fishData.BaseSellPrice
            * (1 + Singletons<PlayerInfo>.Instance.AddFishingGold + random);

        gold = gold * (1 + Singletons<PlayerInfo>.Instance.EarningBonus / 100f);

        gold = System.Math.Floor(gold);

        if (isAuto)
        {
            return gold * 3;
        }
        else
        {
            return gold;
        }
    }

    // 获得鱼的数量
    public static int GetAllFishCount()
    {
        int count = 0;

        // The cast truncates 1 + AddFishNumber before multiplying, so a fractional bonus has no
        // effect until it reaches a whole step. With a base of 10, a bonus of 0.9 still gives 10
        // and 1.0 gives 20. Results of zero or less become 1.
        count = GameConfigs.NormalFishAllCount * (int)(1 + Singletons<PlayerInfo>.Instance.AddFishNumber);

        if (count <= 0)
        {
            count = 1;
        }
        return count;
    }

    // 获得自动钓鱼时间 间隔
    public static float GetAutoFishingTime()
    {
        // 狂热钓鱼
        if (Singletons<PlayerInfo>.Instance.IsCrazyFishing)
        {
            return 0.05f;
        }

        float time = 0;

        // Base interval 4 divided by the speed bonus: a bonus of 1 gives 2, a bonus of 3 gives 1.
        time = 4f / (1f + Singletons<PlayerInfo>.Instance.AddAutoFishingSpeed);

        return time;

        
    }

    // 获得自动钓鱼概率
    public static float GetAutoFishingProbability()
    {
        // 狂热钓鱼
        if (Singletons<PlayerInfo>.Instance.IsCrazyFishing)
        {
            return 1;
        }

        float p = 0;

        // Capped at 1 from above only; no lower bound is applied.
        p = GameConfigs.NormalAutoFishingProbability + Singletons<PlayerInfo>.Instance.AddAutoFishingProbability;

        if (p > 1)
        {
            return 1;
        }
        else
        {
            return p;
        }

    }
    
    /// <summary>
    /// 获得离线金币
    /// </summary>
    public static double GetOffLineGold(int mapLevel,int shipLevel,int offLineTime)
    {
        double gold = 0;

        // 获得当前地图数据
        MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetDataByLevel(mapLevel);

        // 获得这个地图默认钓鱼资源
        FishDataItem fishData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(mapData.Data.FishLevel, FishType.Normar);

        // 随机金币
        float random = GameTools.GetRandomForFloat(Singletons<PlayerInfo>.Instance.MinAddFishBody, Singletons<PlayerInfo>.Instance.MaxAddFishBody);

        // Per-fish gold as in FishingPrice, but without EarningsMultiple and with a float roll.
        gold = Singletons<PlayerInfo>.Instance.AddAllGoldReward * fishData.BaseSellPrice * (1 + Singletons<PlayerInfo>.Instance.AddFishingGold + random);

        // 掉了xxx条鱼 离线时间内 自动钓的最大鱼数量
        gold = gold * (Singletons<PlayerInfo>.Instance.AddAutoFishingProbability + GameConfigs.NormalAutoFishingProbability) * offLineTime / NumericalFormula.GetAutoFishingTime() * (1 + Singletons<PlayerInfo>.Instance.AddOffLineGold);

        // 计算鱼竿加成
        ShipDataItem shipData = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(shipLevel);

        // Each rod on the ship multiplies the estimate.
        gold *= shipData.Data.RodNum;

        gold = gold * (1 + Singletons<PlayerInfo>.Instance.EarningBonus / 100f);

        gold = System.Math.Round(gold, 0);

        return gold;
    }

    // 获得刷新鱼群的时间
    public static float GetRefreshShoalOfFishTime()
    {
        // While the touch round is enlarged the interval is a flat 10, ignoring the refresh bonus.
        if (TouchManager.Instance.IsEnlargeTouchRound)
        {
            return 10;
        }
        float time = 0;

        time = GameConfigs.RefreshShoalOfFishTime / (1 + Singletons<PlayerInfo>.Instance.AddRefreshShoalOfFish);

        return time;
    }

    // 计算鱼群的数量
    public static int GetShoalOfFishNumber()
    {
        int count = 0;

        count = GameConfigs.NormalShoalOfFishNumber + Singletons<PlayerInfo>.Instance.AddShoalOfFishNumber;

        return count;
    }

    // 获得刷新特殊鱼的时间
    public static float GetRefreshSpecialFishTime()
    {
        float time = 0;

        time = GameConfigs.RefreshSpecialFishTime / (1 + Singletons<PlayerInfo>.Instance.AddRefreshSpercialFish);

        return time;
    }

    // 获得刷新特殊鱼的概率
    public static float GetRefreshSpercialFishProbability()
    {
        float p = 0;

        p = GameConfigs.RefreshSpercialFishProbability + Singletons<PlayerInfo>.Instance.AddSpercialFishProbability;

        return p;
    }

    // 获得角色攻击力
    public static int GetAttack(int mapLevel)
    {
        // 攻击力 = （1 + 角色经验） * （1 + 加成）* 10
        int atk = 0;

        MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetDataByLevel(mapLevel);

        int exp = (int)Singletons<PlayerInfo>.Instance.FishedExp;

        // FishedExp is truncated to int first. With FishedExp 4, AddAttack 0.5 and NormalAttack
        // 10: 5 × 1.5 × 10 = 75, and the cast drops any fraction.
        float attack = (1 + exp) * (1f + Singletons<PlayerInfo>.Instance.AddAttack) * GameConfigs.NormalAttack;

        atk = (int)attack;

        return atk;
    }

    // 获得刷新宝箱的时间
    public static float GetRefreshBoxTime()
    {
        float time = 0;

        time = GameConfigs.RefreshBoxTime / (1 + Singletons<PlayerInfo>.Instance.AddRefreshBoxTime);

        return time;
    }

    // 计算刷新宝箱的概率
    public static float GetRefreshBoxProbability()
    {
        float p = 0;

        p = GameConfigs.RefreshBoxProbability + Singletons<PlayerInfo>.Instance.AddRefreshBoxProbability;

        return p;
    }

    // 获得宝箱金币
    public static double GetBoxRewardGold(int mapLevel)
    {
        double gold = 0;

        // Uses the player's current map and ship levels rather than the mapLevel argument. The
        // offline gold for 300 time units is scaled by the drift box bonus and by NowMapLevel, so
        // map 3 triples it.
        gold = GetOffLineGold(Singletons<PlayerInfo>.Instance.NowMapLevel, Singletons<PlayerInfo>.Instance.NowShipLevel, 300) * (1 + Singletons<PlayerInfo>.Instance.AddDriftBoxGold) * Singletons<PlayerInfo>.Instance.NowMapLevel;

        gold = System.Math.Round(gold, 0);

        return gold;
    }

    // 获得钻石宝箱类型
    public static RewardType GetBoxRewardType()
    {
        // 1-100
        int roll = GameTools.GetRandomForInt(1, 101);

        // If the upper bound is exclusive, as the 1-100 note implies, 1–39 (39%) gives Gold, 40–69
        // (30%) Diamond and 70–100 (31%) Item.
        if (roll < 40)
        {
            return RewardType.Gold;
        }
        else if (roll >= 40 && roll < 70)
        {
            return RewardType.Diamond;
        }
        else
        {
            return RewardType.Item;
        }

    }

    // 获得钻石宝箱钻石数量
    public static int GetBoxRewardDiamond(int mapLevel)
    {
        int diamond = 0;

        MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetDataByLevel(mapLevel);

        // Passing MaxDiamond + 1 lets the roll reach MaxDiamond under an exclusive upper bound.
        diamond = GameTools.GetRandomForInt(mapData.MinDiamond, mapData.MaxDiamond + 1);

        return diamond;
    }

    // 获得海鸥的金币
    public static double GetSecondGold()
    {
        double gold = 0;

        gold = Singletons<PlayerInfo>.Instance.SecondGold * Singletons<PlayerInfo>.Instance.AddAllGoldReward;

        gold = gold * (1 + Singletons<PlayerInfo>.Instance.EarningBonus / 100f);

        gold = System.Math.Round(gold, 0);

        return gold;
    }

    // 获得道具箱
    public static System.Collections.Generic.List<ItemDataItem> GetBoxItem()
    {
        System.Collections.Generic.List<ItemDataItem> listData = new System.Collections.Generic.List<ItemDataItem>();

        // Three independent picks from the whole item table, so the same item can appear more than
        // once.
        for (int i = 0; i < 3; i++)
        {
            int index = GameTools.GetRandomForInt(0, Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().listData.Count);

            ItemDataItem reward = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().listData[index];

            listData.Add(reward);
        }

        return listData;
    }

    // 天赋重置特效所需收益
    public static int GetShowGameResetEffectEarning()
    {
        // The threshold grows tenfold per reset: 0 resets give 10, 2 resets give 1000.
        float earning = Mathf.Pow(10, Singletons<PlayerInfo>.Instance.GameResetCount + 1f);

        return (int)earning;
    }
}
