/*
 * Runs the main game scene as a singleton MonoBehaviour. Awake caches scene objects by name, and
 * Start registers data modules and event listeners before StartGame builds the main view, ship,
 * fish and offline reward and starts two endless coroutines. GameTimer ticks once a second: it
 * fires the "GameTimer" event, counts down player buffs, the idle guidance, shoal and interstitial
 * timers, and triggers their effects at zero. Touch and rewarded-video events come in through
 * EventDispatcher as object arrays and are routed to catch, box, boss, seagull and view reward
 * handlers. Player state is written to PlayerPrefs on pause, on quit and in LoadGame before the
 * scene reloads.
 */
using TimerSchedule;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened GameManager; nothing in this
    /// class clears it.
    /// </summary>
    public static GameManager instance;
    [HideInInspector]
    public Canvas canvas;
    /// <summary>
    /// The three scene references below are found in Init; ShipParent is the spawn parent for the
    /// ship and ShipLevelUp is its child.
    /// </summary>
    private Transform ShipParent;
    private SpriteRenderer ShipLevelUp;
    private SpriteRenderer backGround;

    /// <summary>
    /// Overwritten in Init with NormalFontText.font, so NormalFontText must be assigned in the
    /// Inspector before Awake or Init throws.
    /// </summary>
    public Font NormalFont;
    public Text NormalFontText;

    /// <summary>
    /// 船对象
    /// </summary>
    private GameShip ship;

    /// <summary>
    /// 钻石箱刷新间隔
    /// </summary>
    private int RefreshDiamondBoxCD;

    //这个和这个不同的~这个是闲置引导~这个永久有效
    public int IdleRefreshShoalOfFishTimeCD = GameConfigs.IdleRefreshShoalOfFishTimeCD;

    //插页式广告展示时间
    public int InterstitialTime;
    /// <summary>
    /// Both interstitial counters are decremented together in CheckInterstitial and reset together
    /// after any video callback or shown interstitial; whichever reaches zero first decides which
    /// event is logged.
    /// </summary>
    public int NoOptInterstitialTime;

    /// <summary>
    /// GameTimer lowers this by one each second through the setter. Example: if
    /// GameConfigs.LeisureTimeGuidanceCD is 30, the 30th tick writes 0, the setter restores 30 and
    /// LeisureTimeGuidance runs, so a hint is offered every 30 seconds.
    /// </summary>
    public int LeisureTimeGuidanceCD
    {
        get
        {
            return leisureTimeGuidanceCD;
        }

        set
        {
            leisureTimeGuidanceCD = value;
            // Any value at or below zero, including a negative one written from outside, is
            // replaced with the configured interval before the guidance runs, so the counter never
            // stays non-positive.
            if(leisureTimeGuidanceCD <= 0)
            {
                leisureTimeGuidanceCD = GameConfigs.LeisureTimeGuidanceCD;
                LeisureTimeGuidance();
            }
        }
    }
    /// <summary>
    /// Starts at the full configured interval, so the first idle hint comes only after one whole
    /// interval.
    /// </summary>
    private int leisureTimeGuidanceCD = GameConfigs.LeisureTimeGuidanceCD;
    /// <summary>
    /// Awake runs before any Start in the loaded scene, so instance and the cached scene references
    /// are ready when other objects' Start methods use them.
    /// </summary>
    private void Awake()
    {
        instance = this;
        //不锁定屏幕
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Init runs before the music starts, so a missing scene object throws here before anything
        // else is set up.
        Init();
        //播放背景音乐
        PlaySoundManager.Instance.PlayMusic("BGM");
    }


    private void Init()
    {
        // GameObject.Find matches by exact name and only finds active objects; a missing one makes
        // the following GetComponent call throw.
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        ShipParent = GameObject.Find("ShipParent").transform;
        // Transform.Find is used here, so ShipLevelUp is found even while inactive, which LoadShip
        // relies on when it toggles it.
        ShipLevelUp = ShipParent.Find("ShipLevelUp").GetComponent<SpriteRenderer>();
        backGround = GameObject.Find("BackGround").GetComponent<SpriteRenderer>();
        NormalFont = NormalFontText.font;
    }

    /// <summary>
    /// Order matters: data modules must exist before StartGame reads ship and map data, and the
    /// listeners are added before any event can fire.
    /// </summary>
    private void Start()
    {
        // Must precede StartGame because LoadShip and the background colour lookup both call
        // GetDataModule.
        Singletons<DataModuleManger>.Instance.RegisterDataModule();
        EventDispatcher.Instance.AddListenerTrigger("OnTouchStart", OnTouchStart);
        EventDispatcher.Instance.AddListenerTrigger("OnViewVideoCallBack", OnViewVideoCallBack);
        StartGame();
    }
    /// <summary>
    /// 游戏开始
    /// </summary>
    private void StartGame()
    {
        // The game-start event goes to all three analytics calls before any setup, so it is logged
        // even if a later step throws.
        SDKManager.LogClickZALBEDOR(ZALBEDORPoint.Gamestart);
        SDKManager.LogByFlurry(ZALBEDORPoint.Gamestart);
        SDKManager.LogByBranch(ZALBEDORPoint.Gamestart);
        // Sets the ViewManager root and initialises PlayerInfo; the main view opens into that
        // root, and LoadShip reads NowShipLevel.
        InitData();

        Singletons<ViewManager>.Instance.OpenView<MainView>();

        // LoadShip ignores its argument, which lets the same method also serve as the
        // OnShipLevelUp listener registered below.
        LoadShip(null);

        FishPointManager.instance.CreateFishShadow(true);

        // Opens the offline reward view only when at least 60 seconds have passed; in that case
        // NewUserGuideView.instance must already exist, because it is dereferenced there without a
        // null check.
        GetOffLineReward();

        EventDispatcher.Instance.AddListenerTrigger("OnTouchEvent", OnTouchEvent);
        //船体升级
        EventDispatcher.Instance.AddListenerTrigger("OnShipLevelUp", LoadShip);

        // The interstitial counters start from their configured values before GameTimer begins
        // decrementing them.
        InterstitialTime = GameConfigs.InterstitialTime;
        NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;

        // Both coroutines loop forever and stop only through StopAllCoroutines in LoadGame.
        StartCoroutine(GameTimer());
        StartCoroutine(YieldPlayCHAni());

        // The background tween starts from the current map's colour; GetNowMapData must return a
        // non-null item here.
        MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
        BackGroundColorChange(mapData.Data.BGColor);

        ObdetecSDK.LogMainPageShow();
    }

    /// <summary>
    /// Must run before any view opens, because SetRoot gives ViewManager the canvas to parent views
    /// under.
    /// </summary>
    private void InitData()
    {
        Singletons<ViewManager>.Instance.SetRoot(canvas.transform);
        Singletons<PlayerInfo>.Instance.Init();
    }

    /// <summary>
    /// Null until the first LoadShip call; after that it always holds the most recently spawned
    /// ship.
    /// </summary>
    public GameShip Ship
    {
        get
        {
            return ship;
        }
    }

    /// <summary>
    /// 计时器
    /// </summary>
    /// <returns></returns>
    private IEnumerator GameTimer()
    {
        // Each pass runs once per second of scaled time, because WaitForSeconds is affected by
        // Time.timeScale, so the countdowns freeze while the game is time-paused.
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // The event fires before any counter changes, so listeners see the values from before
            // this tick's decrements.
            EventDispatcher.Instance.InvokeTrigger("GameTimer");
            // The multiplier falls back to 1 only on the tick that moves the time from 1 to 0; if
            // the time is already 0, the multiplier is left as it is.
            if (Singletons<PlayerInfo>.Instance.EarningsMultipleTime > 0)
            {
                Singletons<PlayerInfo>.Instance.EarningsMultipleTime--;
                if (Singletons<PlayerInfo>.Instance.EarningsMultipleTime == 0)
                {
                    Singletons<PlayerInfo>.Instance.EarningsMultiple = 1;
                }
            }

            // Goes through the property setter, which may run LeisureTimeGuidance on this tick.
            LeisureTimeGuidanceCD--;

            // Floors at zero; LeisureTimeGuidance treats zero as "a diamond box may be spawned".
            // Because the field starts at 0, the first such guidance spawns one immediately.
            if (RefreshDiamondBoxCD > 0)
            {
                RefreshDiamondBoxCD--;
            }

            // A shoal spawns only on a tick that finds the counter already at 0. Example: with a
            // configured value of 60, it takes 60 ticks to reach 0 and the 61st tick spawns, so
            // shoals arrive every 61 seconds.
            if (IdleRefreshShoalOfFishTimeCD > 0)
            {
                IdleRefreshShoalOfFishTimeCD--;
            }
            else
            {
                IdleRefreshShoalOfFishTimeCD = GameConfigs.IdleRefreshShoalOfFishTimeCD;
                FishPointManager.instance.OnCreateShoalOfFish();
            }

            //黄金海域计时器
            if (Singletons<PlayerInfo>.Instance.GoldenSeaTime > 0)
            {
                // IsGoldenSea is cleared one tick after the time reaches zero, because the else
                // branch only runs on a tick that starts at 0.
                Singletons<PlayerInfo>.Instance.GoldenSeaTime--;
            }
            else if (Singletons<PlayerInfo>.Instance.IsGoldenSea)
            {
                Singletons<PlayerInfo>.Instance.IsGoldenSea = false;
            }


            //疯狂捕捞计时器
            if (Singletons<PlayerInfo>.Instance.CrazyFishingTime > 0)
            {
                // Works the same way as the golden sea timer: IsCrazyFishing clears one tick after
                // the time hits zero.
                Singletons<PlayerInfo>.Instance.CrazyFishingTime--;
            }
            else if (Singletons<PlayerInfo>.Instance.IsCrazyFishing)
            {
                Singletons<PlayerInfo>.Instance.IsCrazyFishing = false;
            }

            // Runs on every tick, after all countdowns, so an interstitial can appear in the same
            // second a buff expires.
            CheckInterstitial();
        }
    }

    /// <summary>
    /// 加载船
    /// </summary>
    /// <param name="value"></param>
    public void LoadShip(System.Object value)
    {
        // The ship data is looked up from the player's current ship level each time, so the same
        // method handles both the first load and level-up events.
        var shipData = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(Singletons<PlayerInfo>.Instance.NowShipLevel);

        if (Ship != null)
        {
            // The previous ship goes back to the pool before the new one spawns, so only one ship
            // is in the scene; on the first call Ship is null and this is skipped.
            PoolManager.instance.poolPrefab.DoDeSpawn(Ship.transform);
        }
        string name = shipData.Data.PrefabName;
        // Turning the object off and on restarts it and fires a fresh OnEnable, even when it was
        // already active.
        ShipLevelUp.gameObject.SetActive(false);
        ShipLevelUp.gameObject.SetActive(true);
        ship = PoolManager.instance.poolPrefab.DoSpawnShip<GameShip>(name, ShipParent, Vector3.zero, 0f);
        // ShipData is assigned right after spawning, before PlayLevelUpEffect runs.
        Ship.ShipData = shipData;
        Ship.PlayLevelUpEffect();
    }

    private IEnumerator YieldPlayCHAni()
    {
        while (true)
        {
            // Waits a random whole number of seconds from GameTools.GetRandomForInt(4, 9) between
            // animations; it uses the ship field directly, so LoadShip must have run first, as
            // StartGame ensures.
            int time = GameTools.GetRandomForInt(4, 9);
            yield return new WaitForSeconds(time);
            // A roll of 1 plays the left animation; any other value plays the right one.
            int index = GameTools.GetRandomForInt(0, 2);
            if (index == 1)
            {
                ship.PlayCHLeftAni();
            }
            else
            {
                ship.PlayCHRightAni();
            }
        }

    }

    /// <summary>
    /// 获取离线收益
    /// </summary>
    private void GetOffLineReward()
    {
        // Thanks to short-circuiting, NewUserGuideView.instance is only touched when the offline
        // time is at least 60 seconds.
        long time = GameTools.GetOffLineTime();
        //此处判断离线时间大于 >= 60秒
        if (time >= 60 && NewUserGuideView.instance.IsCompleteAllGuide())
        {
            Singletons<ViewManager>.Instance.OpenView<OffLineRewardView>(time);
        }
    }

    private void OnApplicationPause(bool pause)
    {
        // Going to the background saves the player data and stamps the quit time under the same
        // key OnApplicationQuit uses.
        if (pause)
        {
            SaveData();
            PlayerPrefsTools.SetData("Application_Quit_Time_", GameTools.GetTime(true).ToString());
        }
        else
        {
            // Unlike GetOffLineReward, this resume path checks NewUserGuideView.instance for null
            // before asking whether the guide is complete.
            long time = GameTools.GetOffLineTime();
            //此处判断离线时间大于 >= 60秒
            if (time >= 60 && NewUserGuideView.instance != null && NewUserGuideView.instance.IsCompleteAllGuide())
            {
                Singletons<ViewManager>.Instance.OpenView<OffLineRewardView>(time);
            }
        }
    }
    /// <summary>
    /// Repeats the pause-time save so that quitting without a prior pause still stores data and a
    /// quit time.
    /// </summary>
    private void OnApplicationQuit()
    {
        SaveData();
        PlayerPrefsTools.SetData("Application_Quit_Time_", GameTools.GetTime(true).ToString());
    }

    //暂时数据保存
    private void SaveData()
    {

        // Each value is written under a fixed key, so renaming a key leaves data already saved
        // under the old name unread by the new one.
        PlayerPrefsTools.SetData("PlayerInfo_Gold_", Singletons<PlayerInfo>.Instance.Gold);
        PlayerPrefsTools.SetData("PlayerInfo_Diamond_", Singletons<PlayerInfo>.Instance.Diamond);
        PlayerPrefsTools.SetData("PlayerInfo_NowMapID_", Singletons<PlayerInfo>.Instance.NowMapLevel);
        PlayerPrefsTools.SetData("NowShipLevel_", Singletons<PlayerInfo>.Instance.NowShipLevel);



        PlayerPrefsTools.SetData("PlayerInfo_AddFishingGold_", Singletons<PlayerInfo>.Instance.AddFishingGold);
        PlayerPrefsTools.SetData("PlayerInfo_AddFishNumber_", Singletons<PlayerInfo>.Instance.AddFishNumber);
        PlayerPrefsTools.SetData("PlayerInfo_AddAutoFishingSpeed_", Singletons<PlayerInfo>.Instance.AddAutoFishingSpeed);
        PlayerPrefsTools.SetData("PlayerInfo_AddAutoFishingProbability_", Singletons<PlayerInfo>.Instance.AddAutoFishingProbability);
        PlayerPrefsTools.SetData("PlayerInfo_AddOffLineGold_", Singletons<PlayerInfo>.Instance.AddOffLineGold);
        PlayerPrefsTools.SetData("PlayerInfo_AddDriftBoxGold_", Singletons<PlayerInfo>.Instance.AddDriftBoxGold);
        PlayerPrefsTools.SetData("PlayerInfo_AddShoalOfFishNumber_", Singletons<PlayerInfo>.Instance.AddShoalOfFishNumber);
        PlayerPrefsTools.SetData("PlayerInfo_AddRefreshShoalOfFish_", Singletons<PlayerInfo>.Instance.AddRefreshShoalOfFish);
        // The golden sea's +5 comes only from the getter and is not saved with the rest.
        PlayerPrefsTools.SetData("PlayerInfo_AddAllGoldReward_", Singletons<PlayerInfo>.Instance.AddAllGoldReward - (Singletons<PlayerInfo>.Instance.IsGoldenSea ? 5 : 0));
        PlayerPrefsTools.SetData("PlayerInfo_RefreshSpecialFishTime_", Singletons<PlayerInfo>.Instance.RefreshSpecialFishTime);
        PlayerPrefsTools.SetData("PlayerInfo_AddRefreshSpercialFish_", Singletons<PlayerInfo>.Instance.AddRefreshSpercialFish);
        PlayerPrefsTools.SetData("PlayerInfo_AddSpercialFishProbability_", Singletons<PlayerInfo>.Instance.AddSpercialFishProbability);
        PlayerPrefsTools.SetData("PlayerInfo_AddSpercialFishPrice_", Singletons<PlayerInfo>.Instance.AddSpercialFishPrice);
        PlayerPrefsTools.SetData("PlayerInfo_AddAttack_", Singletons<PlayerInfo>.Instance.AddAttack);
        PlayerPrefsTools.SetData("PlayerInfo_AddBossFishPrice_", Singletons<PlayerInfo>.Instance.AddBossFishPrice);
        PlayerPrefsTools.SetData("PlayerInfo_AddRefreshBoxProbability_", Singletons<PlayerInfo>.Instance.AddRefreshBoxProbability);
        PlayerPrefsTools.SetData("PlayerInfo_AddRefreshBoxTime_", Singletons<PlayerInfo>.Instance.AddRefreshBoxTime);
        // Minimum and maximum are joined into one string, so 1 and 3 are stored as "1;3".
        PlayerPrefsTools.SetData("PlayerInfo_AddFishBody_", Singletons<PlayerInfo>.Instance.MinAddFishBody.ToString() + ";" + Singletons<PlayerInfo>.Instance.MaxAddFishBody.ToString());
        PlayerPrefsTools.SetData("PlayerInfo_MaxOffLineTime", Singletons<PlayerInfo>.Instance.MaxOffLineTime);

        PlayerPrefsTools.SetData("PlayerInfo_SecondGold_", Singletons<PlayerInfo>.Instance.SecondGold);
        // Reaches MainView through ViewManager, so SaveData needs the main view to be registered
        // when it runs.
        Singletons<ViewManager>.Instance.GetView<MainView>().SaveGameBox();
    }

    void Update()
    {
    }

    /// <summary>
    /// 触摸事件
    /// </summary>
    /// <param name="value"></param>
    private void OnTouchEvent(System.Object value)
    {
        // The payload is an object array: index 0 is the TouchType, and index 1 is the touched
        // object, whose type depends on that TouchType; a mismatched type throws
        // InvalidCastException.
        System.Object[] obj = (System.Object[])value;
        TouchType touchType = (TouchType)obj[0];
        switch (touchType)
        {
            case TouchType.Fish:
                FishShadowBase fish = (FishShadowBase)obj[1];
                FishAnimation fishAni = null;
                Transform fishTran = null;
                FishDataItem fishData = null;
                fishData = fish.FishData;
                double goldReward = 0;

                // The price depends only on the fish type; every fish that is not Normar is priced
                // as Special.
                if (fishData.FishType == FishType.Normar)
                {
                    goldReward = NumericalFormula.FishingPrice(FishType.Normar);
                }
                else
                {
                    goldReward = NumericalFormula.FishingPrice(FishType.Special);
                }
                fishTran = fish.transform;

                // The gold tip is placed on the UI at the fish's world position converted to UI
                // space, and shows the formatted reward.
                AddGoldTip goldtip = PoolManager.instance.poolPrefab.DoSpawnItem<AddGoldTip>("AddGoldTip", Singletons<ViewManager>.Instance.UIRoot, fishTran.position.WorldToUIPos(), 1);
                goldtip.Show(GameTools.GoldToString(goldReward));

                PoolManager.instance.poolPrefab.DoSpawnEffect("EF_Fish_Jump_01", fishTran.parent, fishTran.localPosition);
                // During golden sea, every catch uses the FishAni010 animation in place of the
                // fish's own prefab.
                if (Singletons<PlayerInfo>.Instance.IsGoldenSea)
                {
                    fishAni = PoolManager.instance.poolPrefab.DoSpawnFish<FishAnimation>("FishAni010", fishTran.parent, fishTran.localPosition);
                }
                else
                {
                    fishAni = PoolManager.instance.poolPrefab.DoSpawnFish<FishAnimation>(fishData.Data.FishPrefab, fishTran.parent, fishTran.localPosition);
                }

                // A normal fish that is not part of a shoal is reset and sent moving again; shoal,
                // special and any other fish are despawned. fishData and fishTran were read before
                // this, so later steps still have them.
                if (fish.FishData.FishType == FishType.Normar)
                {
                    if (!fish.isShoalOfFish)
                    {
                        fish.OnReset();
                        fish.OnMove();
                    }
                    else
                    {
                        fish.DoDeSpawn();
                    }
                }
                else
                {
                    fish.DoDeSpawn();
                }

                if (fishData.FishType == FishType.Special)
                {
                    PlaySoundManager.Instance.PlayAudio("catchspicalfish");
                }
                else if (fishData.FishType == FishType.Normar)
                {
                    // Normal fish above level 7 play no catch sound.
                    if(fishData.Data.Level <= 3)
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
                }
                //捕捞数量
                Singletons<PlayerInfo>.Instance.FishingNumber++;
                // Gold is added after the sound and effects, using the same reward value shown in
                // the tip.
                Singletons<PlayerInfo>.Instance.Gold += (goldReward);
                // GetFishStar fires only the first time a normal fish's data item is caught,
                // because IsFishing stays true afterwards.
                if (!fishData.IsFishing)
                {
                    if (fishData.FishType == FishType.Normar)
                    {
                        fishData.IsFishing = true;
                        EventDispatcher.Instance.InvokeTrigger("GetFishStar", fishData);
                    }
                }
                // The catch animation plays only after all state changes for this catch are done.
                fishAni.Play();
                fishAni = null;
                fish = null;
                fishTran = null;
                fishData = null;
                break;
            case TouchType.Box:
                // Touching a box spawns its opening effect and then calls GetBox to grant it.
                GameBox box = (GameBox)obj[1];
                PoolManager.instance.poolPrefab.DoSpawnEffect("EF_Article_BOX01_02", box.transform.parent, box.transform.localPosition,0.8f);
                box.GetBox();
                box = null;
                PlaySoundManager.Instance.PlayAudio("catchbox");
                break;
            case TouchType.BossFish:
                BossFish bossFish = (BossFish)obj[1];
                // Damage scales with the current map level and is applied only when the fish's
                // data type is Boss.
                if (bossFish.FishData.FishType == FishType.Boss)
                {
                    bossFish.Hp -= NumericalFormula.GetAttack(Singletons<PlayerInfo>.Instance.NowMapLevel);
                }
                bossFish = null;
                break;
            case TouchType.Seagull:
                ((Transform)obj[1]).GetComponent<Seagull>().DoDespan();
                // The seagull is despawned first, then the seagull message box opens.
                OnClickSeagull();
                break;
        }
    }

    /// <summary>
    /// 背景颜色改变
    /// </summary>
    /// <param name="color"></param>
    public void BackGroundColorChange(string newColor,bool isGolden = false)
    {
        // During golden sea, ordinary colour changes are ignored unless isGolden is true. The
        // tween starts from the current colour, so a change made mid-tween continues from wherever
        // the colour is.
        if (!Singletons<PlayerInfo>.Instance.IsGoldenSea || isGolden)
        {
            Color color = newColor.HexToColor();
            TweenColor tweenColor = backGround.GetComponent<TweenColor>();
            tweenColor.from = backGround.color;
            tweenColor.to = color;
            tweenColor.ResetToBeginning();
            tweenColor.PlayForward();
        }
    }

    private void OnTouchStart(System.Object value)
    {
    }

    /// <summary>
    /// 点击海鸥
    /// </summary>
    private void OnClickSeagull()
    {
        // Opens the message box in its seagull mode, which offers the reward tied to the Seagull
        // video event.
        Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(MessageBoxViewType.Seagull);
    }

    /// <summary>
    /// 视频回调函数
    /// </summary>
    /// <param name="value"></param>
    private void OnViewVideoCallBack(System.Object value)
    {
        // The payload is an object array: index 0 is the VedioEvent id as an int, and index 1 is a
        // VideoCallBack.
        System.Object[] obj = (System.Object[])value;
        int id = (int)obj[0];
        VideoCallBack videoCallBack = (VideoCallBack)obj[1];
        switch (id)
        {
            // OfflineCheck and OfflineInterstitialCheck log the same event but reward different views.
            // DailyStage and DailyStageExtra work the same way.
            case (int)VedioEvent.OfflineInterstitialCheck:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.AD_CrewlvlupSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.AD_CrewlvlupSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.AD_CrewlvlupSuccessCount);

                Singletons<ViewManager>.Instance.GetView<MessageBoxView>().crewInfoView.DoReward();

                break;
            case (int)VedioEvent.OfflineCheck:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.AD_CrewlvlupSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.AD_CrewlvlupSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.AD_CrewlvlupSuccessCount);

                Singletons<ViewManager>.Instance.GetView<UpGradesView>().DoReward();
                break;
            // Gem and Coin make the same reward call and differ only in the event they log.
            case (int)VedioEvent.Gem:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.DiamondBoxADSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.DiamondBoxADSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.DiamondBoxADSuccessCount);
                Singletons<ViewManager>.Instance.GetView<MessageBoxView>().gameBoxInfoView.DoReward(true);
                break;
            case (int)VedioEvent.Coin:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.GoldBoxADSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.GoldBoxADSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.GoldBoxADSuccessCount);

                Singletons<ViewManager>.Instance.GetView<MessageBoxView>().gameBoxInfoView.DoReward(true);
                break;
            case (int)VedioEvent.Luck:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.AD_OfflineSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.AD_OfflineSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.AD_OfflineSuccessCount);
                Singletons<ViewManager>.Instance.GetView<OffLineRewardView>().DoReward();
                break;
            case (int)VedioEvent.DailyStage:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.TurntableADSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.TurntableADSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.TurntableADSuccessCount);
                Singletons<ViewManager>.Instance.GetView<MessageBoxView>().spinInfoView.DoReward();
                break;
            case (int)VedioEvent.DailyStageExtra:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.TurntableADSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.TurntableADSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.TurntableADSuccessCount);
                Singletons<ViewManager>.Instance.GetView<MainView>().turntableView.DoReward();
                break;
            case (int)VedioEvent.Seagull:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.AD_seagullSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.AD_seagullSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.AD_seagullSuccessCount);
                Singletons<ViewManager>.Instance.GetView<MessageBoxView>().seagullInfoView.DoReward();
                break;
            case (int)VedioEvent.Gift:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.AD_ItemBoxSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.AD_ItemBoxSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.AD_ItemBoxSuccessCount);
                Singletons<ViewManager>.Instance.GetView<MessageBoxView>().itemUnlockInfoView.DoReward();
                break;
            case (int)VedioEvent.Boss:   
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.AD_BOSSfishSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.AD_BOSSfishSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.AD_BOSSfishSuccessCount);

                // Boss and BossSkip call the same DoDoReward method and differ only in the bool
                // they pass: true for Boss, false for BossSkip.
                Singletons<ViewManager>.Instance.GetView<MainView>().turntableView.DoDoReward(true);
                break;
            case (int)VedioEvent.BossSkip:
                SDKManager.LogClickZALBEDOR(ZALBEDORPoint.AD_SkipSuccessCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.AD_SkipSuccessCount);
                SDKManager.LogByBranch(ZALBEDORPoint.AD_SkipSuccessCount);
                Singletons<ViewManager>.Instance.GetView<MainView>().turntableView.DoDoReward(false);
                break;
            case (int)VedioEvent.Skill:
                SDKManager.LogClickZALBEDOR("AD_itemskillSuccess");
                SDKManager.LogByFlurry("AD_itemskillSuccess");
                SDKManager.LogByBranch("AD_itemskillSuccess");
                Singletons<ViewManager>.Instance.GetView<PropView>().DoReward();
                break;
        }

        // Runs after every callback, including ids that match no case, so a full interstitial
        // interval always follows a rewarded video.
        InterstitialTime = GameConfigs.InterstitialTime;
        NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
    }

    //新手引导

    /// <summary>
    /// 调用新手引导
    /// </summary>
    private void LeisureTimeGuidance()
    {

        // Offers at most one hint per call, checked in this priority order: map upgrade, then
        // CheckNextGuidance, then turntable, item box, diamond box, crew upgrade and diamond box
        // spawn. The number logged from "1" to "8" identifies which hint was chosen; if nothing
        // applies, no hint is shown.
        MapDataItem nextMapdata = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNextMapData();

        // nextMapdata is null when there is no next map, which skips the map hint.
        if (nextMapdata != null && Singletons<PlayerInfo>.Instance.Gold >= nextMapdata.LevelUpSpend)
        {
            //"地图升级"
            Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(true, LeisureTimeGuidanceType.BtnMap);
            Debug.Log("地图升级");
            SDKManager.LogByBranch(ZALBEDORPoint.NooperationguideCount, "1");
            SDKManager.LogByFlurry(ZALBEDORPoint.NooperationguideCount, "1");
            SDKManager.LogQuest(1, QuestStatus.START, ZALBEDORPoint.NooperationguideCount);
        }
        else
        {
            // CheckNextGuidance may show its own hint and return false, which ends this call
            // without trying the later hints.
            if (CheckNextGuidance())
            {
                #region 引导转盘
                // Points to the turntable only while no earnings multiplier is active.
                if (Singletons<PlayerInfo>.Instance.EarningsMultiple == 1 && Singletons<PlayerInfo>.Instance.EarningsMultipleTime <= 0)
                {
                    Debug.Log("转盘");
                    SDKManager.LogByBranch(ZALBEDORPoint.NooperationguideCount, "2");
                    SDKManager.LogByFlurry(ZALBEDORPoint.NooperationguideCount, "2");
                    SDKManager.LogQuest(2, QuestStatus.START, ZALBEDORPoint.NooperationguideCount);
                    Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(true, LeisureTimeGuidanceType.BtnTurntable);
                    return;
                }
                #endregion

                #region 引导箱子
                bool hasItemBox = false;
                GridItem itemBox = CheckGridBoxItem(RewardType.Item, out hasItemBox);

                if (hasItemBox)
                {
                    //"引导物品箱子"
                    Debug.Log("物品箱");
                    SDKManager.LogByBranch(ZALBEDORPoint.NooperationguideCount, "3");
                    SDKManager.LogByFlurry(ZALBEDORPoint.NooperationguideCount, "3");
                    SDKManager.LogQuest(3, QuestStatus.START, ZALBEDORPoint.NooperationguideCount);
                    Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(true, LeisureTimeGuidanceType.ItemGridBox, itemBox.transform);
                    return;
                }

                bool hasDiamondBox = false;

                GridItem diamondBox = CheckGridBoxItem(RewardType.Diamond, out hasDiamondBox);
                if (hasDiamondBox)
                {
                    //"钻石箱子"

                    Debug.Log("钻石箱");
                    SDKManager.LogByBranch(ZALBEDORPoint.NooperationguideCount, "4");
                    SDKManager.LogByFlurry(ZALBEDORPoint.NooperationguideCount, "4");
                    SDKManager.LogQuest(4, QuestStatus.START, ZALBEDORPoint.NooperationguideCount);
                    Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(true, LeisureTimeGuidanceType.DiamondGridBox, diamondBox.transform);
                    return;
                }
                #endregion

                #region 船员升级
                bool canLevelUpCrew = false;
                GridItem crewItem = CheckCrewIsLevelUp(out canLevelUpCrew);
                if (canLevelUpCrew)
                {
                    //船员升级引导
                    Debug.Log("升级船员");
                    SDKManager.LogByBranch(ZALBEDORPoint.NooperationguideCount, "5");
                    SDKManager.LogByFlurry(ZALBEDORPoint.NooperationguideCount, "5");
                    SDKManager.LogQuest(5, QuestStatus.START, ZALBEDORPoint.NooperationguideCount);
                    Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(true, LeisureTimeGuidanceType.LevelUpCrew, crewItem.transform);
                    return;
                }

                #endregion


                // Because RefreshDiamondBoxCD starts at 0, the first time the checks reach here a
                // diamond box spawns at once; afterwards the cooldown restarts and the guide
                // finger is hidden.
                if (RefreshDiamondBoxCD <= 0)
                {
                    //钻石箱
                    Debug.Log("刷新钻石箱");
                    SDKManager.LogByBranch(ZALBEDORPoint.NooperationguideCount, "6");
                    SDKManager.LogByFlurry(ZALBEDORPoint.NooperationguideCount, "6");
                    SDKManager.LogQuest(6, QuestStatus.START, ZALBEDORPoint.NooperationguideCount);
                    FishPointManager.instance.OnCreateBox(RewardType.Diamond);
                    RefreshDiamondBoxCD = GameConfigs.RefreshDiamondBoxCD;
                    Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(false, LeisureTimeGuidanceType.NONE, null);
                    return;
                }
            }
        }
    }


    /// <summary>
    /// 判断是否达成其它引导
    /// </summary>
    private bool CheckNextGuidance()
    {
        bool IsNextGuide = true;

        // Players past map level 3 are checked for the rebirth hint; others are checked for a
        // skill upgrade. Either hint returns false so the caller stops.
        if (Singletons<PlayerInfo>.Instance.MaxMapLevel > 3)
        {

            //计算船员重生
            float fishExp = Singletons<PlayerInfo>.Instance.FishedExp + Singletons<PlayerInfo>.Instance.NowFishExp;

            // The experience is truncated before scaling: 2.7 becomes 2, and with Stars at 5 that
            // gives CurrentStar 10.
            int FishStar = (int)fishExp;
            int CurrentStar = FishStar * FishDataModule.Stars;


            // The comparison is strict: gains exactly equal to the threshold do not trigger the
            // hint.
            if (CurrentStar - Singletons<PlayerInfo>.Instance.LastEarningBonus > NumericalFormula.GetShowGameResetEffectEarning())
            {

                Debug.Log("重生");
                SDKManager.LogByBranch(ZALBEDORPoint.NooperationguideCount, "7");
                SDKManager.LogByFlurry(ZALBEDORPoint.NooperationguideCount, "7");
                SDKManager.LogQuest(7, QuestStatus.START, ZALBEDORPoint.NooperationguideCount);
                Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(true, LeisureTimeGuidanceType.BtnMap);
                IsNextGuide = false;
            }
            else
            {
                IsNextGuide = true;
            }
        }
        else
        {
            if (CheckSkillIsLevelUp())
            {
                Debug.Log("升级技能");
                SDKManager.LogByBranch(ZALBEDORPoint.NooperationguideCount, "8");
                SDKManager.LogByFlurry(ZALBEDORPoint.NooperationguideCount, "8");
                SDKManager.LogQuest(8, QuestStatus.START, ZALBEDORPoint.NooperationguideCount);
                Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(true, LeisureTimeGuidanceType.LevelUpSkill);
                IsNextGuide = false;
            }
            else
            {
                IsNextGuide = true;
            }
        }

        return IsNextGuide;
    }


    /// <summary>
    /// 检测技能升级
    /// </summary>
    /// <returns></returns>
    private bool CheckSkillIsLevelUp()
    {
        SkillDataItem skilldata = null;

        // Returns true at the first skill that can level up; an empty list returns false.
        for (int i = 0; i < Singletons<PlayerInfo>.Instance.listSkill.Count; i++)
        {
            skilldata = Singletons<PlayerInfo>.Instance.listSkill[i];
            if (skilldata.CheckIsLevelUp())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检测可领取物品箱
    /// </summary>
    /// <returns></returns>
    public GridItem CheckGridBoxItem(RewardType type, out bool found)
    {
        // A linear scan that returns the first box with a matching reward type, setting found to
        // true; if none matches, found is false and null is returned.
        for (int i = 0; i < Singletons<ViewManager>.Instance.GetView<MainView>().listGameBox.Count; i++)
        {
            if (Singletons<ViewManager>.Instance.GetView<MainView>().listGameBox[i].boxRewardType == type)
            {
                found = true;
                return Singletons<ViewManager>.Instance.GetView<MainView>().listGameBox[i];
            }
        }
        found = false;
        return null;
    }

    /// <summary>
    /// 检测船员是否升级
    /// </summary>
    /// <param name="canLevelUp"></param>
    /// <returns></returns>
    public GridItem CheckCrewIsLevelUp(out bool canLevelUp)
    {
        // Picks the first unlocked crew whose upgrade cost the current diamonds cover; if none is
        // affordable, canLevelUp stays false and null is returned.
        canLevelUp = false;
        List<CrewDataItem> listdata = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().GetUnlockListData();
        CrewDataItem crew = null;
        for (int i = 0; i < listdata.Count; i++)
        {
            if (Singletons<PlayerInfo>.Instance.Diamond >= listdata[i].LevelUpSpend)
            {
                canLevelUp = true;
                crew = listdata[i];
                break;
            }
        }

        GridItem crewItem = null;
        if (crew != null)
        {
            // The scan starts at child index 1, so child 0 of groupCrew is never examined.
            for (int i = 1; i < Singletons<ViewManager>.Instance.GetView<MainView>().groupCrew.transform.childCount; i++)
            {
                crewItem = Singletons<ViewManager>.Instance.GetView<MainView>().groupCrew.transform.GetChild(i).GetComponent<GridItem>();
                if (crewItem.CrewData.Data.ID == crew.Data.ID)
                {
                    return crewItem;
                }
            }
        }
        return crewItem;
    }


    /// <summary>
    /// 检测插页式广告
    /// </summary>
    private void CheckInterstitial()
    {
        // While a reward video is playing, the counters neither tick nor trigger.
        if(SDKManager.isRewardVideo)
        {
            return;
        }
        // Below the configured map level, or with interstitials switched off, the counters are
        // frozen.
        if (GameConfigs.IsOpenInterstitialAd && Singletons<PlayerInfo>.Instance.MaxMapLevel >= GameConfigs.InterstitialMapLevel)
        {
            // Either counter at zero shows an ad. InterstitialTime takes precedence for the logged
            // event, and the ad call receives true only when it expired. Example: 3 and 1 become 2
            // and 0, so the next tick shows the ad with false.
            if (InterstitialTime <= 0 || NoOptInterstitialTime <= 0)
            {
                if (InterstitialTime <= 0)
                {
                    SDKManager.LogByBranch("ShowInterstitial_GetReward_MoreTime");
                    SDKManager.LogByFlurry("ShowInterstitial_GetReward_MoreTime");
                    SDKManager.LogClickZALBEDOR("ShowInterstitial_GetReward_MoreTime");

                }
                else if(NoOptInterstitialTime <= 0)
                {

                    SDKManager.LogByBranch("ShowInterstitial_GetReward_NoInput");
                    SDKManager.LogByFlurry("ShowInterstitial_GetReward_NoInput");
                    SDKManager.LogClickZALBEDOR("ShowInterstitial_GetReward_NoInput");
                }
                SDKManager.Instance.ShowInterstitialAd(InterstitialTime <= 0);
                // Both counters restart after any shown interstitial, not only the one that
                // expired.
                ResetInterstitialTime();
            }
            else
            {
                InterstitialTime--;
                NoOptInterstitialTime--;
            }
                
        }
    }

    /// <summary>
    /// 插页式钻石奖励
    /// </summary>
    public void InterstitialReward(bool isOpt)
    {
        // isOpt picks which success event is logged; the same diamond grant follows in both cases.
        if(isOpt)
        {
            SDKManager.LogByBranch("ShowInterstitial_GetRewardSuccessfully_MoreTime");
            SDKManager.LogByFlurry("ShowInterstitial_GetRewardSuccessfully_MoreTime");
            SDKManager.LogClickZALBEDOR("ShowInterstitial_GetRewardSuccessfully_MoreTime");
        }
        else
        { 
            SDKManager.LogByBranch("ShowInterstitial_GetRewardSuccessfully_NoInput");
            SDKManager.LogByFlurry("ShowInterstitial_GetRewardSuccessfully_NoInput");
            SDKManager.LogClickZALBEDOR("ShowInterstitial_GetRewardSuccessfully_NoInput");
        }
        int diamondRoll = GameTools.GetRandomForInt(GameConfigs.RewardDiamon_Interal_Min, GameConfigs.RewardDiamon_Interal_Max + 1);
        GameTools.SetValueByRewardType(RewardType.Diamond, 2d, TipType.RushTime, 0);
        // Restarts both counters so that the next interstitial waits a full interval after the
        // reward.
        ResetInterstitialTime();
    }


    /// <summary>
    /// 重置插页式广告数据
    /// </summary>
    public void ResetInterstitialTime()
    {
        InterstitialTime = GameConfigs.InterstitialTime;
        NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
    }


    /// <summary>
    /// 保存数据并重新加载游戏
    /// </summary>
    public void LoadGame()
    {
        // Data is saved before the singletons below are cleared, because clearing PlayerInfo would
        // discard the values to be saved.
        SaveData();

        // Stops GameTimer and the animation loop so they cannot tick against cleared singletons
        // before the scene unloads.
        StopAllCoroutines();

        Singletons<DataModuleManger>.Instance.ClearAll();
        Singletons<ViewManager>.Instance.Clear();
        EventDispatcher.Instance.Clear();
        Singletons<PlayerInfo>.Instance.Clear();
        ResourceManager.Clear();
        System.GC.Collect();

        // Reloads the scene at build index 0, which creates a new GameManager whose Awake replaces
        // instance.
        SceneManager.LoadScene(0);
    }
}
