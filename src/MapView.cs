/*
 * Drives the map screen: it shows the map icons, lets the player buy the next map with gold, and
 * shows the fishing-experience reset figures. InitView finds the child widgets by path and
 * OnRegisterEvent wires the buttons, so both must run before OnOpen. OnOpen subscribes to the
 * "OnNowFishExpChange" event, blocks TouchManager input, redraws the icons and figures, slides the
 * panel in and schedules guide 9. OnCloseMap removes the subscription, restores input and slides
 * the panel out. Every redraw reads the map level, gold and experience from the PlayerInfo
 * singleton and reads per-level rows from MapDataModule.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 地图界面
/// </summary>
public class MapView : ViewBase
{
    /// <summary>
    /// Price tag and buy button shown beside the next locked map; OnRefreshMapIcon reparents and
    /// moves it under that icon on every redraw.
    /// </summary>
    public GameObject groupMapUnlock;
    //解锁按钮
    public Button btnMapUnLock;
    //解锁价格文本
    public Text lblMapUnLockPrice;
    //关闭按钮
    private Button btnCloseMap;
    //书本动画
    private UITweener twnBook;
    //动画
    private TweenPosition mapTwnPos;
    //展开层
    [HideInInspector]
    public RectTransform content;
    //拥有的星星
    private Text lblStarsNum;
    //重置钓鱼经验值
    private Text lblFishingExp;
    //钓鱼星星计算公式星星数
    private Text lblStarsCount;
    //钓鱼值
    private Text lblFishExp;
    //重置计算公式预赚取的钻石
    private Text lblEarningBanus;
    //重置开始钓鱼按钮
    private Button btnFishing;
    //重置按钮
    [HideInInspector]
    public Button btnReset;
    //重置界面
    private GroupResetView groupResetView;
    //钓鱼值有增加特效
    private GameObject roundEffect;

    /// <summary>
    /// One entry per map in level order, so entry i is map level i + 1. OnRegisterEvent wires
    /// indices 0 to 5, so the list needs at least six entries.
    /// </summary>
    public List<MapIcon> listMapIcon = new List<MapIcon>();

    #region 初始化，注册事件
    /// <summary>
    /// Widgets are found by hierarchy path, so the paths must match the prefab; content and
    /// roundEffect use transform.Find directly, so a missing child there throws at once.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();

        twnBook = GameTools.FindComponent<UITweener>(transform, "Scroll View/Viewport/Content/View1/picBook");
        btnCloseMap = GameTools.FindComponent<Button>(transform, "picMask");
        mapTwnPos = transform.GetComponent<TweenPosition>();

        lblStarsNum = GameTools.FindComponent<Text>(transform, "GroupFishingExp/btnFishing/lblFishingCount");
        lblFishingExp = GameTools.FindComponent<Text>(transform, "GroupFishingExp/btnReset/lblFishingExp");
        lblStarsCount = GameTools.FindComponent<Text>(transform, "GroupFishingExp/Formula/lblStarsCount");
        lblFishExp = GameTools.FindComponent<Text>(transform, "GroupFishingExp/Formula/lblFishingExp");
        lblEarningBanus = GameTools.FindComponent<Text>(transform, "GroupFishingExp/Formula/lblEarningBanus");
        btnFishing = GameTools.FindComponent<Button>(transform, "GroupFishingExp/btnFishing");
        btnReset = GameTools.FindComponent<Button>(transform, "GroupFishingExp/btnReset");
        content = transform.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>();
        groupResetView = GameTools.FindComponent<GroupResetView>(transform, "GroupReset");
        roundEffect = transform.Find("GroupRoundEffect").gameObject;

    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();

        //购买地图按钮
        btnMapUnLock.onClick.AddListener(delegate
        {
            // Passing NowMapLevel as the index makes the click target level NowMapLevel + 1, the
            // next locked map; at level 2 this buys level 3.
            OnBtnMapIconClick(Singletons<PlayerInfo>.Instance.NowMapLevel);
        });

        btnCloseMap.onClick.AddListener(OnCloseMapClick);
        btnFishing.onClick.AddListener(OnBtnFishingClick);
        btnReset.onClick.AddListener(OnBtnResetClick);
        //地图图标
        listMapIcon[0].btnIcon.onClick.AddListener(delegate { OnBtnMapIconClick(0); });
        // Each delegate captures a constant index, so icon i always asks for level i + 1.
        listMapIcon[1].btnIcon.onClick.AddListener(delegate { OnBtnMapIconClick(1); });
        listMapIcon[2].btnIcon.onClick.AddListener(delegate { OnBtnMapIconClick(2); });
        listMapIcon[3].btnIcon.onClick.AddListener(delegate { OnBtnMapIconClick(3); });
        listMapIcon[4].btnIcon.onClick.AddListener(delegate { OnBtnMapIconClick(4); });
        listMapIcon[5].btnIcon.onClick.AddListener(delegate { OnBtnMapIconClick(5); });
    }

    #endregion

    #region 初始化界面
    public void OnOpen()
    {
        EventDispatcher.Instance.AddListenerTrigger("OnNowFishExpChange", OnNowFishExpChange);

        // Turns off TouchManager input while the map is open; OnCloseMap turns it back on.
        TouchManager.Instance.isTouch = false;

        OnRefreshMapIcon();
        OnRefeshFishExp();

        // Rewinding first makes the slide-in start from the beginning, even if a previous close
        // left the tween partway.
        mapTwnPos.ResetToBeginning(false);
        mapTwnPos.PlayForward();

        // Stopping the old coroutine keeps quick reopenings from queuing more than one delayed
        // guide start.
        if (yieldOpenGuide != null)
        {
            StopCoroutine(yieldOpenGuide);
        }

        yieldOpenGuide = StartCoroutine(YieldOpenGuide());
    }

    /// <summary>
    /// 开始引导
    /// </summary>
    /// <returns>The open guide.</returns>
    private IEnumerator YieldOpenGuide()
    {
        yield return new WaitForSeconds(0.75f);

        // After 0.75 seconds of scaled time, guide 9 starts only if it is not yet recorded as
        // played; StartGuide also refuses while another guide is showing.
        if (!NewUserGuideView.instance.GetGuideItem(9).IsPlay)
        {
            NewUserGuideView.instance.StartGuide(9);
        }
    }

    private void OnCloseMapClick()
    {
        PlaySoundManager.PlayButtonSound();

        OnCloseMap();
    }

    /// <summary>
    /// 关闭地图功能界面
    /// </summary>
    private void OnCloseMap()
    {
        // Mirrors OnOpen: it removes the listener, reverses the slide tween and restores input.
        EventDispatcher.Instance.RemoveListenerTrigger("OnNowFishExpChange", OnNowFishExpChange);

        mapTwnPos.PlayReverse();
        TouchManager.Instance.isTouch = true;
    }

    /// <summary>
    /// 地图图标点击事件
    /// </summary>
    /// <param name="index">Index.</param>
    private void OnBtnMapIconClick(int index)
    {
        PlaySoundManager.PlayButtonSound();

        // Icon indices start at 0 while map levels start at 1, so index 2 means level 3.
        int unLockId = index + 1;

        // A click on the current map or an earlier one does nothing beyond the button sound.
        if (unLockId <= Singletons<PlayerInfo>.Instance.NowMapLevel)
        {
            return;
        }

        var mapItem = Singletons<DataModuleManger>.Instance.
                            GetDataModule<MapDataModule>().
                            GetDataByLevel(unLockId);

        // The clicked icon's tween plays forward and the previous icon's tween plays in reverse
        // before the gold check, so the animation runs even when the map can't be bought.
        listMapIcon[index].tween.ResetToBeginning(false);
        listMapIcon[index].tween.PlayForward();

        listMapIcon[index - 1].tween.ResetToBeginning(false);
        listMapIcon[index - 1].tween.PlayReverse();

        // The purchase happens only when gold covers LevelUpSpend. With 500 gold and a cost of
        // 300, gold drops to 200 and NowMapLevel becomes unLockId.
        if (Singletons<PlayerInfo>.Instance.Gold >= mapItem.LevelUpSpend)
        {
            PlaySoundManager.Instance.PlayAudio("maplvlup");

            double unLockPrice = mapItem.LevelUpSpend;

            Singletons<PlayerInfo>.Instance.NowMapLevel = unLockId;
            Singletons<PlayerInfo>.Instance.Gold -= unLockPrice;

            //设置任务进度
            GameTools.SetTaskProgress(TaskType.LevelUpMap);

            GameTools.PlayTweenElement(null, groupMapUnlock.transform, TweentriggerType._selected, 0);

            // Redraws the icons for the new level, then closes the map.
            OnRefreshMapIcon();
            OnCloseMap();
        }
    }

    /// <summary>
    /// 刷新地图图标
    /// </summary>
    public void OnRefreshMapIcon()
    {
        MapDataItem mapItem;
        int mapLevel = 0;

        // Hidden first and shown again only if some icon's level equals NowMapLevel + 1, so it
        // stays hidden once the last map is owned.
        groupMapUnlock.SetActive(false);

        for (int i = 0; i < listMapIcon.Count; i++)
        {
            // With NowMapLevel 2, level 1 shows picBg at scale 1; level 2 is current, at scale 2,
            // with its name and unlock title; level 3 is grey, named, shows the lock title and is
            // clickable; levels 4 and up are grey and show no name.
            mapLevel = i + 1;

            mapItem = Singletons<DataModuleManger>.Instance.
                                GetDataModule<MapDataModule>().
                                GetDataByLevel(mapLevel);

            listMapIcon[i].picLockIcon.gameObject.SetActive(mapLevel > Singletons<PlayerInfo>.Instance.NowMapLevel);
            listMapIcon[i].picIcon.gameObject.SetActive(mapLevel <= Singletons<PlayerInfo>.Instance.NowMapLevel);

            // picBg marks maps already passed; picBg2 marks the current map and every map after
            // it.
            listMapIcon[i].picBg.gameObject.SetActive(mapLevel < Singletons<PlayerInfo>.Instance.NowMapLevel);
            listMapIcon[i].picBg2.gameObject.SetActive(mapLevel >= Singletons<PlayerInfo>.Instance.NowMapLevel);

            //尚未解锁的地图
            if (mapLevel > Singletons<PlayerInfo>.Instance.NowMapLevel)
            {
                listMapIcon[i].objRoot.transform.localScale = new Vector3(1f, 1f, 0f);
                listMapIcon[i].picIconBg.color = Color.gray;

                listMapIcon[i].picUnLockTitle.gameObject.SetActive(false);
                // Only the next map shows its name and lock title; maps further on show neither.
                listMapIcon[i].lblMapName.gameObject.SetActive(mapLevel == Singletons<PlayerInfo>.Instance.NowMapLevel + 1);
                listMapIcon[i].picLockTitle.gameObject.SetActive(mapLevel == Singletons<PlayerInfo>.Instance.NowMapLevel + 1);
            }
            else
            {
                // The icon sprite comes from the Normar fish at this map's FishLevel, loaded from
                // the Texture folder.
                var fishData = Singletons<DataModuleManger>.Instance.
                                           GetDataModule<FishDataModule>().
                                           GetDataByLevel(mapItem.Data.FishLevel, FishType.Normar);//地图初始化固定

                listMapIcon[i].picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + fishData.Data.Icon);

                listMapIcon[i].lblMapName.gameObject.SetActive(mapLevel == Singletons<PlayerInfo>.Instance.NowMapLevel);
                listMapIcon[i].picLockTitle.gameObject.SetActive(false);
                listMapIcon[i].picUnLockTitle.gameObject.SetActive(mapLevel == Singletons<PlayerInfo>.Instance.NowMapLevel);

                if (mapLevel == Singletons<PlayerInfo>.Instance.NowMapLevel)
                {
                    listMapIcon[i].objRoot.transform.localScale = new Vector3(2f, 2f, 0f);
                }
                else
                {
                    listMapIcon[i].objRoot.transform.localScale = new Vector3(1f, 1f, 0f);
                }
            }

            // Only the next map's icon is clickable, which matches the early return in
            // OnBtnMapIconClick.
            listMapIcon[i].btnIcon.interactable = mapLevel == Singletons<PlayerInfo>.Instance.NowMapLevel + 1;

            //下一张地图的解锁价格文本
            if (mapLevel == Singletons<PlayerInfo>.Instance.NowMapLevel + 1)
            {
                groupMapUnlock.SetActive(true);
                groupMapUnlock.transform.parent = listMapIcon[i].objRoot.transform.parent;

                Vector3 buyTipPos = listMapIcon[i].objRoot.transform.localPosition;
                // The net y offset is -7, which places the tag just below the icon's local
                // position in the shared parent.
                groupMapUnlock.transform.localPosition = new Vector3(buyTipPos.x, buyTipPos.y + 155f - 162f, buyTipPos.z);

                var data = Singletons<DataModuleManger>.Instance.
                                      GetDataModule<MapDataModule>().
                                      GetDataByLevel(mapLevel);
                lblMapUnLockPrice.text = GameTools.GoldToString(data.LevelUpSpend, true, true, false);
                // The buy button is enabled only when gold already covers the price;
                // OnBtnMapIconClick checks the gold again.
                btnMapUnLock.interactable = Singletons<PlayerInfo>.Instance.Gold >= data.LevelUpSpend;
            }

            // The name text is filled only for the labels made visible above, which are those of
            // the current and next maps.
            if (listMapIcon[i].lblMapName.gameObject.activeSelf)
            {
                listMapIcon[i].lblMapName.text = LanguageManager.ToString(mapItem.Data.Name);
            }
        }
    }

    /// <summary>
    /// 重置面板上的参数
    /// </summary>
    private void OnRefeshFishExp()
    {
        // The star count appears in two labels.
        lblStarsCount.text = FishDataModule.Stars.ToString();
        lblStarsNum.text = FishDataModule.Stars.ToString();

        // The int cast drops fractions for display.
        int fishedExp = (int)Singletons<PlayerInfo>.Instance.FishedExp;
        lblFishExp.text = fishedExp.ToString();


        lblEarningBanus.text = "+" + Singletons<PlayerInfo>.Instance.EarningBonus.ToString() + "%";

        RefreshNowFishExp();

        // The cast applies to totalFishedExp before the multiplication: FishedExp 10.5 plus
        // NowFishExp 2 gives 12.5, truncated to 12, and 12 times 3 stars is 36.
        float totalFishedExp = Singletons<PlayerInfo>.Instance.FishedExp + Singletons<PlayerInfo>.Instance.NowFishExp;
        int earningMonney = (int)totalFishedExp * FishDataModule.Stars;

        // The effect shows only above map level 3, and only when the projected value is more than
        // the NumericalFormula threshold above LastEarningBonus; in every other case it is hidden.
        if (Singletons<PlayerInfo>.Instance.NowMapLevel > 3)
        {
            if (earningMonney - Singletons<PlayerInfo>.Instance.LastEarningBonus > NumericalFormula.GetShowGameResetEffectEarning())
            {
                roundEffect.SetActive(true);
            }
            else
            {
                roundEffect.SetActive(false);
            }
        }
        else
        {
            roundEffect.SetActive(false);
        }



    }

    #endregion

    /// <summary>
    /// 刷新当前的钓鱼经验
    /// </summary>
    private void RefreshNowFishExp()
    {
        int nowFishedExp = (int)Singletons<PlayerInfo>.Instance.NowFishExp;
        lblFishingExp.text = nowFishedExp.ToString();
    }

    /// <summary>
    /// 重置按钮点击事件
    /// </summary>
    private void OnBtnResetClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Opens the reset sub-panel that is a child of this view.
        groupResetView.OnOpen();
    }

    /// <summary>
    /// 开始钓鱼点击事件
    /// </summary>
    private void OnBtnFishingClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Opens FishStarView through ViewManager.
        Singletons<ViewManager>.Instance.OpenView<FishStarView>();
    }

    /// <summary>
    /// Handle of the pending guide coroutine, kept so OnOpen can cancel it.
    /// </summary>
    private Coroutine yieldOpenGuide;


    /// <summary>
    /// 当前钓鱼经验值发生变化
    /// </summary>
    /// <param name="value">Value.</param>
    private void OnNowFishExpChange(object value)
    {
        // Ignores the value and rereads every figure from PlayerInfo.
        OnRefeshFishExp();
    }


    protected override void OnLanguageChange(object value)
    {

    }
}
