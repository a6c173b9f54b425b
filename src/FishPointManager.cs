/*
 * Spawns and times what appears at sea in the fishing scene: fish shadows, shoals, a special fish,
 * a boss, reward boxes, seagulls, and automatic catches made by the ship's rods. Awake publishes
 * the instance and gathers named child spawn points into one list per kind, plus a combined list
 * that SetChildPos rescales. Each "GameTimer" event counts the whole-unit cooldowns down and
 * spawns an item when one runs out, while Update counts the auto-fishing timer in seconds. Normal
 * shadows come from a coroutine whose progress is kept in nowFishCount, which ClearFishShadow
 * resets. Chance rolls go through GetCreateProbability, and every object comes from PoolManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TableData;

public class FishPointManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the most recently awoken manager is the one other code reaches.
    /// </summary>
    public static FishPointManager instance;

    private List<Transform> listFishPoint = new List<Transform>();
    private List<Transform> listShoalOfFishPoint = new List<Transform>();
    private List<Transform> listSeagullPoint = new List<Transform>();
    private List<Transform> listBoxParent = new List<Transform>();
    /// <summary>
    /// Every spawn point and the four colliders gathered by InitPoint, 23 entries in all, which
    /// SetChildPos moves together.
    /// </summary>
    private List<Transform> listSizeChangeObj = new List<Transform>();
    private Transform specialFishPoint;
    private Transform bossParent;
    /// <summary>
    /// The cooldowns here are counted down by GameTimer, one per event, not by frame time.
    /// </summary>
    private float specialFishTimeCD = GameConfigs.RefreshSpecialFishTime;
    /// <summary>
    /// The shoal cooldown starts at 150 ticks until CreateFishShadow(true) or OnCreateShoalOfFish
    /// replaces it with a formula value.
    /// </summary>
    private float shoalOfFishTimeCD = 150;
    private float boxTimeCD = GameConfigs.RefreshBoxTime;
    [HideInInspector]
    public float autoFishingTimeCD = 4;
    private float seagullCD = GameConfigs.SeagullCD;

    private Coroutine CoroutineCreate;
    /// <summary>
    /// How many normal shadows YieldCreate has spawned since the last ClearFishShadow.
    /// </summary>
    private int nowFishCount;

    /// <summary>
    /// Filled once with the values 0 to 99 in shuffled order, then reused for every speed roll in
    /// OnCreateFish.
    /// </summary>
    private List<int> speedRolls = new List<int>();
    void Awake()
    {
        instance = this;
        // Points are gathered in Awake so that they exist before any Start code calls
        // CreateFishShadow or SetChildPos.
        InitPoint();
    }
    // Use this for initialization
    void Start () {
        // Listeners are added in Start, so GameTimer events sent before this manager's Start are
        // not counted.
        EventDispatcher.Instance.AddListenerTrigger("OnFishingNumberChange", OnFishingNumberChange);
        EventDispatcher.Instance.AddListenerTrigger("GameTimer", GameTimer);
    }
    /// <summary>
    /// 初始化创建点
    /// </summary>
    private void InitPoint()
    {
        // Each point is found by an exact child name, and Transform.Find returns null for a
        // missing name, so that null would go into the lists.
        Transform point = null;
        for (int i = 0; i < 4; i++)
        {
            point = this.transform.Find("FishPoint" + (i + 1));
            listFishPoint.Add(point);
            listSizeChangeObj.Add(point);
        }
        for (int i = 0; i < 8; i++)
        {
            point = this.transform.Find("ShoalOfFishPoint" + (i + 1));
            listShoalOfFishPoint.Add(point);
            listSizeChangeObj.Add(point);
        }
        for (int i = 0; i < 3; i++)
        {
            point = this.transform.Find("SeagullPoint" + (i + 1));
            listSeagullPoint.Add(point);
            listSizeChangeObj.Add(point);
        }
        for (int i = 0; i < 2; i++)
        {
            point = this.transform.Find("BoxPoint" + (i + 1));
            listBoxParent.Add(point);
            listSizeChangeObj.Add(point);
        }
        specialFishPoint = this.transform.Find("SpecialFishPoint");
        listSizeChangeObj.Add(specialFishPoint);
        bossParent = this.transform.Find("BossPoint");
        listSizeChangeObj.Add(bossParent);
        for (int i = 0; i < 4; i++)
        {
            listSizeChangeObj.Add(this.transform.Find("Collider/collider" + (i + 1)));
        }
    }
    /// <summary>
    /// 创建鱼影
    /// </summary>
    /// <param name="isInit"></param>
    public void CreateFishShadow(bool isInit)
    {
        // Stopping the running coroutine first keeps a single spawner running, and because
        // YieldCreate resumes from nowFishCount the restart does not duplicate shadows.
        if (CoroutineCreate != null)
        {
            StopCoroutine(CoroutineCreate);
        }
        CoroutineCreate = StartCoroutine(YieldCreate());
        // Only an initial call rerolls the special, shoal and box timers, and the seagull timer
        // keeps its current value.
        if (isInit)
        {
            specialFishTimeCD = NumericalFormula.GetRefreshSpecialFishTime();
            shoalOfFishTimeCD = NumericalFormula.GetRefreshShoalOfFishTime();
            boxTimeCD = NumericalFormula.GetRefreshBoxTime();
        }
    }
    /// <summary>
    /// 清空鱼
    /// </summary>
    public void ClearFishShadow()
    {
        for (int i = 0; i < listFishPoint.Count; i++)
        {
            // The loop always reads child 0, so it ends only when DoDeSpawn takes that child off
            // the point; only the four normal points are emptied, not the special or boss point.
            while (listFishPoint[i].childCount > 0)
            {
                PoolManager.instance.poolPrefab.DoDeSpawn(listFishPoint[i].GetChild(0));
            }
        }
        // Resetting the counter makes the next CreateFishShadow spawn the full
        // NumericalFormula.GetAllFishCount() again.
        nowFishCount = 0;
    }
    IEnumerator YieldCreate()
    {
        int count = NumericalFormula.GetAllFishCount();
        // This resumes from nowFishCount, so a restarted coroutine only adds the missing shadows.
        // From 0 with a count of 5 it spawns five, one every half second.
        for (int i = nowFishCount; i < count; i++)
        {
            OnCreateNormalFish(null);
            nowFishCount++;
            yield return new WaitForSeconds(0.5f);
        }
    }
    /// <summary>
    /// A cooldown that starts at 3 is lowered to 2, 1 and 0 over three events, and its item appears
    /// on the fourth, after which the cooldown is set again.
    /// </summary>
    void GameTimer(object value)
    {
        if (specialFishTimeCD > 0)
        {
            specialFishTimeCD -= 1;
        }
        else
        {
            specialFishTimeCD = NumericalFormula.GetRefreshSpecialFishTime();
            OnCreateSpecialFish();
        }
        if (shoalOfFishTimeCD > 0)
        {
            shoalOfFishTimeCD -= 1;
        }
        else
        {
            // No reset is needed here because OnCreateShoalOfFish sets shoalOfFishTimeCD itself,
            // which also restarts the timer when a shoal is made from outside.
            OnCreateShoalOfFish();
        }
        if (boxTimeCD > 0)
        {
            boxTimeCD -= 1;
        }
        else
        {
            boxTimeCD = NumericalFormula.GetRefreshBoxTime();
            OnCreateBox();
        }
        if (seagullCD > 0)
        {
            seagullCD -= 1;
        }
        else
        {
            // Seagulls always come back on the fixed config interval instead of a formula value.
            seagullCD = GameConfigs.SeagullCD;
            CreateSeagull();
        }
    }
    private void OnCreateNormalFish(object value)
    {
        OnCreateFish(FishType.Normar);
    }
    /// <summary>
    /// 创建一群鱼
    /// </summary>
    public void OnCreateShoalOfFish()
    {
        shoalOfFishTimeCD = NumericalFormula.GetRefreshShoalOfFishTime();
        // The bounds check guards the random index before it is used to read the list.
        int pointIndex = GameTools.GetRandomForInt(0, listShoalOfFishPoint.Count);
        if (pointIndex >= listShoalOfFishPoint.Count)
        {
            return;
        }
        ShoalOfFish shoal = PoolManager.instance.poolPrefab.DoSpawnFish<ShoalOfFish>("ShoalOfFish", listShoalOfFishPoint[pointIndex].transform, Vector3.zero, 0);
        shoal.LoadFish();
    }
    /// <summary>
    /// 创建一条特殊鱼
    /// </summary>
    private void OnCreateSpecialFish()
    {
        if (GetCreateProbability(0))
        {
            OnCreateFish(FishType.Special);
        }
    }
    private void OnFishingNumberChange(object value)
    {
    }
    public void OnCreateBossFish()
    {
        OnCreateFish(FishType.Boss);
        // The boss spawn also changes the scene background through GameManager.
        GameManager.instance.BackGroundColorChange("565F69FF", false);
    }
    /// <summary>
    /// 创建宝箱
    /// </summary>
    public void OnCreateBox(RewardType type = RewardType.NONE)
    {
        // Type 1 is the box chance, so a roll that fails makes nothing and does not log.
        if (GetCreateProbability(1))
        {
            // Passing a concrete type forces that box, and the default NONE lets NumericalFormula
            // choose one.
            if (type == RewardType.NONE)
            {
                type = NumericalFormula.GetBoxRewardType();
            }
            // The box lands at a random local x from -15 to 15 on the chosen box point.
            float posX = GameTools.GetRandomForFloat(-15, 15);
            string prefab = string.Empty;
            if (type == RewardType.Diamond)
            {
                prefab = "GameBoxDiamond";
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.DiamondBoxShowCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.DiamondBoxShowCount);
                SDKManager.LogByBranch(ZALBEDORPoint.DiamondBoxShowCount);
            }
            else if (type == RewardType.Gold)
            {
                prefab = "GameBoxGold";
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.GoldBoxShowCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.GoldBoxShowCount);
                SDKManager.LogByBranch(ZALBEDORPoint.GoldBoxShowCount);
            }
            else if (type == RewardType.Item)
            {
                prefab = "GameBoxItem";
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.ItemBoxShowCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.ItemBoxShowCount);
                SDKManager.LogByBranch(ZALBEDORPoint.ItemBoxShowCount);
            }
            int point = GameTools.GetRandomForInt(0, listBoxParent.Count);
            GameBox gameBoxItem = PoolManager.instance.poolPrefab.DoSpawnBox<GameBox>(prefab, listBoxParent[point], new Vector2(posX, 0), 0);
            // All UITweener components on the spawned box are turned off before PlayTweenElement
            // is given the box and the index of its point.
            UITweener[] tweeners = gameBoxItem.transform.GetComponents<UITweener>();
            for (int i = 0; i < tweeners.Length; i++)
            {
                tweeners[i].enabled = false;
            }
            GameTools.PlayTweenElement(null, gameBoxItem.transform, TweentriggerType._selected, point);
            gameBoxItem.RefreshBox(type);
        }
    }

    private void Update()
    {
        // When the ship is missing the timer is not reset, so the check runs again on every frame
        // until a ship exists.
        if (autoFishingTimeCD > 0)
        {
            autoFishingTimeCD -= Time.deltaTime;
        }
        else
        {
            if (GameManager.instance.Ship == null)
            {
                return;
            }
            // Each time the timer runs out, every rod on the ship gets one AutoFishing attempt
            // with its own chance roll.
            autoFishingTimeCD = NumericalFormula.GetAutoFishingTime();
            for (int i = 0; i < GameManager.instance.Ship.listRod.Count; i++)
            {
                AutoFishing(GameManager.instance.Ship.listRod[i], i);
            }
        }
    }
    /// <summary>
    /// 自动钓鱼
    /// </summary>
    /// <param name="fishPoint"></param>
    /// <param name="rodIndex"></param>
    private void AutoFishing(Transform fishPoint, int rodIndex)
    {
        // The rod animation plays on every attempt, including ones whose chance roll fails.
        GameManager.instance.Ship.PlayRodLineAni(rodIndex);
        if (GetCreateProbability(2))
        {
            int point = GameTools.GetRandomForInt(0, GameManager.instance.Ship.listRod.Count);
            if (point >= GameManager.instance.Ship.listRod.Count)
            {
                return;
            }
            MapDataItem itemData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
            FishDataItem fishData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(itemData.Data.FishLevel, FishType.Normar);
            double gold = NumericalFormula.FishingPrice(FishType.Normar, true);
            GameManager.instance.Ship.PlayCHAnimation();
            AddGoldTip gold_text = PoolManager.instance.poolPrefab.DoSpawnItem<AddGoldTip>("AddGoldTip", Singletons<ViewManager>.Instance.UIRoot,
                GameTools.WorldToUIPos(fishPoint.position), 1);
            // A gold tip is shown at the UI position that matches the rod's world position, then a
            // jump effect is spawned beside the rod.
            gold_text.Show(GameTools.GoldToString(gold, true, true, false), string.Empty,false);
            PoolManager.instance.poolPrefab.DoSpawnEffect("EF_Fish_Jump_02", fishPoint.parent, fishPoint.localPosition, 1);
            FishAnimation fish = null;
            // In the golden sea one fixed prefab is used, otherwise the prefab of the current
            // map's normal fish level.
            if (Singletons<PlayerInfo>.Instance.IsGoldenSea)//黄金海
            {
                fish = PoolManager.instance.poolPrefab.DoSpawnFish<FishAnimation>("FishAni010", null, fishPoint.localPosition, 0);
            }
            else 
            {
            fish = PoolManager.instance.poolPrefab.DoSpawnFish<FishAnimation>(fishData.Data.FishPrefab, null, fishPoint.localPosition, 0);
		}
            fish.transform.localScale = Vector3.one;
            fish.transform.position = fishPoint.position;
            // Levels 1 to 3 play the small sound, 4 to 5 the middle one and 6 to 7 the big one,
            // and a level above 7 plays no sound.
            if (fishData.Data.Level <= 3)
            {
                PlaySoundManager.Instance.PlayAudio("smallfish_out");
            }
            else if (fishData.Data.Level > 3 && fishData.Data.Level <= 5)
            {
                PlaySoundManager.Instance.PlayAudio("middlefish_out");
            }
            else if (fishData.Data.Level > 5 && fishData.Data.Level <= 7)
            {
                PlaySoundManager.Instance.PlayAudio("bigfish_out");
            }
            // The catch counter and the gold are credited right after the catch effects.
            Singletons<PlayerInfo>.Instance.FishingNumber += 1;
            Singletons<PlayerInfo>.Instance.Gold += gold;
            fish.Play();
        }
    }
    private void OnCreateFish(FishType type)
    {
        string prefab = string.Empty;
        Transform fishTransform = null;
        // Only normal fish set index to a point, and boss and special fish pass 0 to OnReset.
        int index = 0;
        if (type == FishType.Boss)
        {
            // The first boss also starts guide step 7 if that step has not yet been played.
            if (!NewUserGuideView.instance.GetGuideItem(7).IsPlay)
            {
                NewUserGuideView.instance.StartGuide(7, null, null);
            }
            prefab = "BosFishShadow";
            fishTransform = PoolManager.instance.poolPrefab.DoSpawnFish<Transform>(prefab, bossParent.transform, Vector3.zero, 0);
        }
        else 
        {
            Transform parent = null;
            if (type == FishType.Normar)
            {
                index = GameTools.GetRandomForInt(0, listFishPoint.Count);
                if (index >= listFishPoint.Count)
                {
                    return;
                }
                parent = listFishPoint[index];
            }
            else
            {
                parent = specialFishPoint;
            }
            prefab = "FishShadow";
            fishTransform = PoolManager.instance.poolPrefab.DoSpawnFish<Transform>(prefab, parent, Vector3.zero, 0);
        }
        // The fish level depends on the fish type and is read from the current map data.
        MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
        int fishLevel = 0;
        FishShadowBase fish = fishTransform.GetComponent<FishShadowBase>();
        switch (type)
        {
            case FishType.Boss:
                fishLevel = mapData.Data.BossFishLevel;
                break;
            case FishType.Normar:
                fishLevel = mapData.Data.FishLevel;
                break;
            case FishType.Special:
                fishLevel = mapData.Data.SpecialFishLevel;
                break;
        }
        FishDataItem fishData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(fishLevel, type);
        if (type == FishType.Boss)
        {
            SDKManager.LogByBranch(ZALBEDORPoint.BOSSappearCount, fishLevel.ToString());
            SDKManager.LogByFlurry(ZALBEDORPoint.BOSSappearCount, fishLevel.ToString());
            SDKManager.LogQuest(fishLevel, QuestStatus.START, ZALBEDORPoint.BOSSappearCount);
            (fish as BossFish).RefreshFish(fishData);
        }
        else
        {
            fish.RefreshFish(fishData);
        }
        if (speedRolls.Count == 0)
        {
            for (int i = 0; i < 100; i++)
            {
                speedRolls.Add(i);
            }
            speedRolls = GameTools.RandomList(speedRolls);
        }
        int rollIndex = GameTools.GetRandomForInt(0, speedRolls.Count);
        float speed = 0;
        // Of the 100 roll values, 0 to 10 (11 values) give fast, 11 to 95 (85 values) give medium
        // and 96 to 99 (4 values) give slow.
        if (speedRolls[rollIndex] <= 10)//大鱼出现的概率
        {
            speed = GameConfigs.speed_Fast;
        }
        else if (speedRolls[rollIndex] > 10 && speedRolls[rollIndex] <= 95)
        {//中鱼出现的概率
            speed = GameConfigs.speed_Medium;
        }
        else
        {//小鱼出现的概率
            speed = GameConfigs.speed_Slow;
        }
        // A boss always moves at the slow speed, whatever the roll gave.
        if (type == FishType.Boss)
        {
            speed = GameConfigs.speed_Slow;
        }
        // OnReset must run before OnMove, so the fish is placed for its point before it starts
        // moving.
        fish.OnReset(index, false);
        fish.OnMove(speed);
    }
    /// <summary>
    /// 创建海鸥
    /// </summary>
    void CreateSeagull()
    {
        int index = GameTools.GetRandomForInt(0, listSeagullPoint.Count);
        if (index >= listSeagullPoint.Count)
        {
            return;
        }
        SDKManager.LogClickZALBEDOR(ZALBEDORPoint.seagullShowCount);
        SDKManager.LogByFlurry(ZALBEDORPoint.seagullShowCount);
        SDKManager.LogByBranch(ZALBEDORPoint.seagullShowCount);
        Seagull gull = PoolManager.instance.poolPrefab.DoSpawnFish<Seagull>("Seagull", listSeagullPoint[index], Vector3.zero, 0);
        gull.Play();
        PlaySoundManager.Instance.PlayAudio("seagull-single-call");
    }
    /// <summary>
    /// 获取相应功能出现的概率
    /// </summary>
    /// <returns></returns>
    bool GetCreateProbability(int type)
    {
        float value = 0;
        switch (type)
        {
            case 0:
               value = NumericalFormula.GetRefreshSpercialFishProbability();
                break;
            case 1:
                 value = NumericalFormula.GetRefreshBoxProbability();
                break;
            case 2:
                 value = NumericalFormula.GetAutoFishingProbability();
                break;
        }
        // The chance is truncated to whole percent: 0.257 gives 25 ones among 100 entries, a 25
        // percent hit. A value of 1 or more fills the list with ones and always hits, and 0, a
        // negative value or an unknown type always misses.
        int hitCount = (int)(value * 100);
        List<int> draws = new List<int>();
        for (int i = 0; i < hitCount; i++)
        {
            draws.Add(1);
        }
        for (int i = hitCount; i < 100; i++)
        {
            draws.Add(0);
        }
         draws = GameTools.RandomList(draws);
         int index = GameTools.GetRandomForInt(0, draws.Count);//在100之中随机取值 
         return draws[index] == 1;
    }
    /// <summary>
    /// 设置创建点坐标
    /// </summary>
    /// <param name="sizeMultiple"></param>
    public void SetChildPos(float sizeMultiple)
    {
        // Positions are scaled in world space and z is set to 0, so (3, -1, 5) with 1.5 becomes
        // (4.5, -1.5, 0). A second call scales again, and two calls with 2 give a factor of 4.
        for (int j = 0; j < listSizeChangeObj.Count; j++)
        {
            Vector3 p = listSizeChangeObj[j].position;
            Vector3 realpos = new Vector3(p.x * sizeMultiple, p.y * sizeMultiple, 0);
            listSizeChangeObj[j].position = realpos;
        }
    }
    private void OnDestroy()
    {
        // Stops the YieldCreate spawner so it no longer spawns fish after this manager is
        // destroyed.
        StopAllCoroutines();
    }
}
