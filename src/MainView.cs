/*
 * Runs the main in-game HUD. InitView finds each widget by its child path. OnRegisterEvent
 * connects dispatcher events and button clicks to handlers. OnOpen then fills in gold, diamonds,
 * map name, portrait, crew and the equip prompt from PlayerInfo and the data modules. After that,
 * event handlers keep the HUD current; a gold change, for example, recomputes the boss slider and
 * the level-up and map-upgrade indicators. Reward boxes live in listGameBox and are written to the
 * "GameBoxList" preference on every add or remove. OnCheckLevelUp caches the ship or skill
 * candidate that OnBtnLevelUpClick later spends gold on, so that check must run before the click.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DataConfig;
using Spine.Unity;

public class MainView : ViewBase
{
    /// <summary>
    /// Every private widget field is filled by InitView from a fixed child path, so renaming
    /// objects in the prefab hierarchy and editing those path strings must happen together.
    /// </summary>
    private Text lblGoldValue;
    private Text lblMapName;
    private Text lblDiamondValue;
    /// <summary>
    /// This field is public but hidden in the Inspector; InitView sets its value, not the editor.
    /// </summary>
    [HideInInspector]
    public GridList groupCrew;
    private GridList groupBox;
    private Button btnSetting;
    private Button btnMap;
    private Button btnShop;
    private Image picPlayerHead;
    private Button btnShowCrew;
    private Slider sldBossFish;
    private Button btnTask;
    private Text lblTaskProgress;
    private Image picTaskOK;
    private Button btnTurntable;
    private GameObject groupLevelUp;
    private Button btnSkill;
    private Button btnSkillTo;
    private Button btnLevelUp;
    private Image picLevelUpIcon;
    private Image picLevelUpIconBg;
    private Text lblSkillLevelCount;
    private GameObject objMapLevelUp;

    private GameObject groupButton;
    private Transform anchorLeft;
    private Transform anchorRight;
    /// <summary>
    /// There are four slots, matching children ItemIcon0 to ItemIcon3. OnItemEquipStateChange
    /// indexes these arrays by position in the equipped-item list, so that list must hold at most
    /// four items.
    /// </summary>
    private GameObject[] groupEquipItemArray = new GameObject[4];
    private Image[] picEquipItemIconArray = new Image[4];
    private Image picEquipBg;

    [HideInInspector]
    public TurntableView turntableView;
    private TweenPosition turntableTwnPos;

    public MapView mapView;

    private Transform groupFishStarAni;
    private Text lblFishStarNum;
    [HideInInspector]
    public List<GridItem> listGameBox = new List<GridItem>();

    private Transform groupFinger;

    private GameObject objTurntablePrompt;
    private Image picMapImage;
    private Image picTurntableImage;
    private GameObject objItemEquipPrompt;
    [HideInInspector]
    public Button btnProp;
    private Image picPropIcon;

    private GameObject groupPropGuide;
    private Text lblPropGuideTime;
    private GameObject propTweenObj;
    /// <summary>
    /// Looks up each widget by a path relative to this transform. If a path is missing, Find
    /// returns null and the following .gameObject access throws. Within this class, the prop button
    /// starts hidden and is shown again only by OpenGuideMaskObj after guide item 6 has played.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();

        lblGoldValue = GameTools.FindComponent<Text>(transform, "GroupGold/lblGoldValue");
        lblDiamondValue = GameTools.FindComponent<Text>(transform, "GroupTop/GroupDiamond/lblDiamondValue");
        lblMapName = GameTools.FindComponent<Text>(transform, "GroupTop/lblMapName");
        groupCrew = GameTools.FindComponent<GridList>(transform, "GroupCrew/Grid");
        groupBox = GameTools.FindComponent<GridList>(transform, "GroupBox/Grid");
        btnSetting = GameTools.FindComponent<Button>(transform, "GroupTop/btnSetting");
        btnMap = GameTools.FindComponent<Button>(transform, "GroupBottom/btnMap");
        picMapImage = GameTools.FindComponent<Image>(transform, "GroupBottom/btnMap/picIcon");
        btnShop = GameTools.FindComponent<Button>(transform, "GroupBottom/btnShop");
        groupButton = transform.Find("GroupBottom").gameObject;
        turntableView = GameTools.FindComponent<TurntableView>(transform, "TurntableView");
        picPlayerHead = GameTools.FindComponent<Image>(transform, "GroupTop/GroupPlayerHead/picMask/picPlayerHead");
        btnShowCrew = GameTools.FindComponent<Button>(transform, "GroupCrew/Grid/btnAddCrew");
        sldBossFish = GameTools.FindComponent<Slider>(transform, "GroupTop/Slider");
        btnTask = GameTools.FindComponent<Button>(transform, "GroupBox/Grid/btnTask");
        lblTaskProgress = GameTools.FindComponent<Text>(transform, "GroupBox/Grid/btnTask/lblTaskProgress");
        picTaskOK = GameTools.FindComponent<Image>(transform, "GroupBox/Grid/btnTask/picOK");
        btnTurntable = GameTools.FindComponent<Button>(transform, "GroupBottom/btnShip");
        picTurntableImage = GameTools.FindComponent<Image>(transform, "GroupBottom/btnShip/picIcon");
        groupLevelUp = transform.Find("GroupBottom/GroupLevelUp").gameObject;
        // The button and picLevelUpIcon share one path, so a single object serves as both the
        // clickable level-up control and its icon image.
        btnLevelUp = GameTools.FindComponent<Button>(transform, "GroupBottom/GroupLevelUp/picIconBg/picIconMask/picLevelUpIcon");
        btnSkill = GameTools.FindComponent<Button>(transform, "GroupBottom/btnSkill");
        btnSkillTo = GameTools.FindComponent<Button>(transform, "GroupBottom/GroupLevelUp/btnSkill");
        picLevelUpIcon = GameTools.FindComponent<Image>(transform, "GroupBottom/GroupLevelUp/picIconBg/picIconMask/picLevelUpIcon");
        picLevelUpIconBg = GameTools.FindComponent<Image>(transform, "GroupBottom/GroupLevelUp/picIconBg");
        lblSkillLevelCount = GameTools.FindComponent<Text>(transform, "GroupBottom/GroupLevelUp/picPoint/lblLevelUpCount");
        objMapLevelUp = transform.Find("GroupBottom/btnMap/picTitle").gameObject;
        // Child names carry the slot index, so ItemIcon0 fills index 0 of both arrays, ItemIcon1
        // fills index 1, and so on.
        for (int i = 0; i < groupEquipItemArray.Length; i++)
        {
            groupEquipItemArray[i] = transform.Find("GroupEquipItem/ItemIcon" + i).gameObject;
            picEquipItemIconArray[i] = GameTools.FindComponent<Image>(transform, "GroupEquipItem/ItemIcon" + i + "/picIconBg/picIconMask/picIcon");
        }
        picEquipBg = GameTools.FindComponent<Image>(transform, "GroupEquipItem/picBG");
        // The turntable panel slides in and out through this tween rather than being enabled and
        // disabled.
        turntableTwnPos = turntableView.GetComponent<TweenPosition>();
        mapView = GameTools.FindComponent<MapView>(transform, "GroupMap");
        groupFishStarAni = transform.Find("GroupFishStarAni");
        lblFishStarNum = GameTools.FindComponent<Text>(transform, "GroupFishStarAni/lblFishStarNum");
        groupFinger = transform.Find("GroupFinger");
        objTurntablePrompt = transform.Find("GroupBottom/btnShip/picTitle").gameObject;
        objItemEquipPrompt = transform.Find("GroupBottom/btnSkill/picPoint").gameObject;
        btnProp = GameTools.FindComponent<Button>(transform, "GroupBottom/btnProp");
        picPropIcon = GameTools.FindComponent<Image>(transform, "GroupBottom/btnProp/picIcon");
        lblPropGuideTime = GameTools.FindComponent<Text>(transform, "PropGuide/lblTime");
        groupPropGuide = transform.Find("PropGuide").gameObject;
        propTweenObj = transform.Find("PropGuide/Picnet").gameObject;
        btnProp.gameObject.SetActive(false);
    }
    /// <summary>
    /// Subscribes to events by string name, so these names must match the ones raised elsewhere.
    /// Both btnSkill and btnSkillTo call the same skill handler.
    /// </summary>
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();

        EventDispatcher.Instance.AddListenerTrigger("OnGoldChange", OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger("OnDiamondChange", OnDiamondChange);
        EventDispatcher.Instance.AddListenerTrigger("OnCrewUnLock", OnCrewUnLock);
        EventDispatcher.Instance.AddListenerTrigger("OnGetBox", OnGetBox);
        EventDispatcher.Instance.AddListenerTrigger("OnFishingNumberChange", OnFishingNumberChange);
        EventDispatcher.Instance.AddListenerTrigger("OnMapLevelUp", OnMapLevelUp);
        EventDispatcher.Instance.AddListenerTrigger("OnTaskIDChange", OnTaskChange);
        EventDispatcher.Instance.AddListenerTrigger("OnItemEquipStateChange", OnItemEquipStateChange);
        EventDispatcher.Instance.AddListenerTrigger("OnEarningTimeChange", OnEarningTimeChange);
        EventDispatcher.Instance.AddListenerTrigger("GetFishStar", GetFishStar);
        EventDispatcher.Instance.AddListenerTrigger("GameTimer", OnGameTime);
        EventDispatcher.Instance.AddListenerTrigger("OnItemEquipChange", OnItemEquipChange);
        EventDispatcher.Instance.AddListenerTrigger("PropNumChange", OnPropNumChange);

        btnSetting.onClick.AddListener(OnBtnSettingClick);
        btnMap.onClick.AddListener(OnBtnMapClick);
        btnShop.onClick.AddListener(OnBtnShopClick);
        btnTask.onClick.AddListener(OnBtnTaskClick);
        btnShowCrew.onClick.AddListener(OnBtnShowCrewClick);
        btnTurntable.onClick.AddListener(OnBtnTurntableClick);
        btnSkill.onClick.AddListener(OnBtnSkillClick);
        btnSkillTo.onClick.AddListener(OnBtnSkillClick);
        btnLevelUp.onClick.AddListener(OnBtnLevelUpClick);
        btnProp.onClick.AddListener(OnBtnPropClick);
    }

    /// <summary>
    /// If guide 1 has already played, the HUD groups are shown at once. Otherwise they stay hidden
    /// and the guide starts after a three-second delay.
    /// </summary>
    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        if(NewUserGuideView.instance.GetGuideItem(1).IsPlay)
        {
            OpenGuideMaskObj(true);
        }
        else
        {
            StartCoroutine(YiledOpenGuide());
            OpenGuideMaskObj(false);
        }

        // Gold is formatted with GoldToString for display, while diamonds use plain ToString.
        lblGoldValue.text = GameTools.GoldToString(Singletons<PlayerInfo>.Instance.Gold);
        lblDiamondValue.text = Singletons<PlayerInfo>.Instance.Diamond.ToString();
        MapDataItem nowMapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
        lblMapName.text = LanguageManager.ToString(nowMapData.Data.Name);
        // The head portrait is the icon of the fish whose level is named by the current map's
        // data.
        FishDataItem fishData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(nowMapData.Data.FishLevel);
        picPlayerHead.sprite = ResourceManager.Load<Sprite>("Texture/" + fishData.Data.Icon);

        // Each unlocked crew member goes into the crew grid through the same handler the unlock
        // event uses.
        List<CrewDataItem> listCrewData = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().GetUnlockListData();
        for (int i = 0; i < listCrewData.Count; i++)
        {
            OnCrewUnLock(listCrewData[i]);
        }

        lblFishStarNum.text = FishDataModule.Stars.ToString();

        List<ItemDataItem> listEquipItem = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetDataList(true);
        List<ItemDataItem> unLockUnEquiped = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetUnLockUnEquipData();
        // The prompt shows when fewer than four items are equipped and at least one unlocked item
        // is unequipped. For example, 2 equipped and 1 spare gives true.
        if (listEquipItem.Count < 4 && unLockUnEquiped.Count > 0)
        {
            objItemEquipPrompt.SetActive(true);
        }
        else
        {
            objItemEquipPrompt.SetActive(false);
        }

        MapDataItem nextMapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNextMapData();
        if (nextMapData != null)
        {
            // The slider is gold divided by the next map's cost: 500 gold against 2000 gives 0.25.
            // Slider clamps values beyond its range. With no next map, the slider keeps its
            // previous value.
            sldBossFish.value = (float)Singletons<PlayerInfo>.Instance.Gold / (float)nextMapData.LevelUpSpend;
        }

        // This runs last, so its CheckEquipItemState result replaces the prompt state set just
        // above.
        OnItemEquipChange(null);
    }
    /// <summary>
    /// Waits three seconds of scaled game time, then starts guide 1.
    /// </summary>
    IEnumerator YiledOpenGuide()
    {
        yield return new WaitForSeconds(3);
        NewUserGuideView.instance.StartGuide(1);
    }

    /// <summary>
    /// bannerTime counts GameTimer ticks between banner loads. isShowBanner switches the interval
    /// from 20 ticks before the first load to 15 ticks after it.
    /// </summary>
    private int bannerTime = 0;
    private bool isShowBanner = false;
    /// <summary>
    /// Shows or hides the box, crew and bottom-button groups together. The prop button follows them
    /// only once guide 6 has played. When opening, it also refreshes the task, level-up,
    /// map-upgrade, equip and earning-boost widgets and reloads saved boxes.
    /// </summary>
    public void OpenGuideMaskObj(bool isTrue)
    {
        groupBox.gameObject.SetActive(isTrue);
        groupCrew.gameObject.SetActive(isTrue);
        groupButton.gameObject.SetActive(isTrue);
        if (NewUserGuideView.instance.GetGuideItem(6).IsPlay)
        {
            btnProp.gameObject.SetActive(isTrue);
        }
        if(isTrue)
        {
            RefreshTask();
            OnCheckLevelUp();
            OnCheckMapLevelUp();
            OnItemEquipStateChange(null);
            OnEarningTimeChange(null);
            // ReadGameBox parses the whole saved string before adding anything. So the re-saves
            // that AddGameBox does during loading do not shorten the list being read.
            ReadGameBox();
        }
    }
    public override void OnClose()
    {
        base.OnClose();
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }

    /// <summary>
    /// Gold feeds three indicators, so after updating the label and slider this reruns both
    /// level-up checks.
    /// </summary>
    private void OnGoldChange(object value)
    {
        lblGoldValue.text = GameTools.GoldToString(Singletons<PlayerInfo>.Instance.Gold);
        MapDataItem nextMapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNextMapData();
        if (nextMapData != null)
        {
            sldBossFish.value = (float)Singletons<PlayerInfo>.Instance.Gold / (float)nextMapData.LevelUpSpend;
        }
        OnCheckLevelUp();
        OnCheckMapLevelUp();
    }
    private void OnDiamondChange(object value)
    {
        // Displays the event payload directly rather than reading PlayerInfo, so the sender must
        // pass the new diamond count.
        lblDiamondValue.text = value.ToString();
    }

    /// <summary>
    /// Runs on each GameTimer event. The turntable prompt shows, with a fully opaque icon, while no
    /// boost is active (multiple 1 and no time left). Otherwise the icon fades to alpha 30/255. The
    /// activeSelf checks limit the color change to one per transition.
    /// </summary>
    private void OnGameTime(object value)
    {
        if (Singletons<PlayerInfo>.Instance.EarningsMultiple == 1 &&
            Singletons<PlayerInfo>.Instance.EarningsMultipleTime <= 0)
        {
            if (!objTurntablePrompt.activeSelf)
            {
                objTurntablePrompt.SetActive(true);
                picTurntableImage.color = new Color(1, 1, 1, 1);
            }
        }
        else
        {
            if (objTurntablePrompt.activeSelf)
            {
                picTurntableImage.color = new Color(1, 1, 1, 30 / 255f);
                objTurntablePrompt.SetActive(false);
            }
        }
        // Banner loads happen at tick 20 and then every 15 ticks after that, for example at 20, 35
        // and 50.
        bannerTime++;
        if (isShowBanner)
        {
            if(bannerTime >= 15)
            {
                bannerTime = 0;
                SDKManager.Instance.LoadBannerAd();
            }
        }
        else
        {
            if(bannerTime >= 20)
            {
                bannerTime = 0;
                isShowBanner = true;
                SDKManager.Instance.LoadBannerAd();
            }
        }
    }
    private void OnBtnSettingClick()
    {
        Singletons<ViewManager>.Instance.OpenView<SettingView>();
        PlaySoundManager.PlayButtonSound();
    }
    private void OnBtnShowCrewClick()
    {
        PlaySoundManager.PlayButtonSound();

        Singletons<ViewManager>.Instance.OpenView<UpGradesView>(UpGradesView.BtnType.Crew);
    }

    private void OnBtnShopClick()
    {
        PlaySoundManager.PlayButtonSound();
    }

    private void OnBtnTurntableClick()
    {
        SetGuideFingerActive(false);
        PlaySoundManager.PlayButtonSound();
        OpenTurntableView();
    }
    /// <summary>
    /// Blocks touch input and replays the slide-in tween from its start. OnCloseTurntableClick
    /// undoes both by re-enabling touch and playing the tween backwards.
    /// </summary>
    public void OpenTurntableView()
    {
        turntableView.OnOpen();
        TouchManager.Instance.isTouch = false;
        turntableTwnPos.ResetToBeginning(false);
        turntableTwnPos.PlayForward();
    }
    public void OnCloseTurntableClick()
    {
        PlaySoundManager.PlayButtonSound();
        TouchManager.Instance.isTouch = true;
        turntableTwnPos.PlayReverse();
    }

    private void OnBtnMapClick()
    {
        // Like the turntable button, this hides the guide finger before opening its panel.
        SetGuideFingerActive(false);
        PlaySoundManager.PlayButtonSound();
        mapView.OnOpen();
    }
    private void OnBtnTaskClick()
    {
        PlaySoundManager.PlayButtonSound();
        Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(MessageBoxViewType.TaskInfo);
    }
    private void OnCrewUnLock(object value)
    {
        groupCrew.AddItem((CrewDataItem)value);
    }
    private void OnGetBox(object value)
    {
        RewardType type = (RewardType)value;
        // Boxes from this event get an open time of 300, while AddGameBox defaults to 0.
        AddGameBox(type, 300);
    }
    /// <summary>
    /// Adds the box to the grid, tracks it and saves right away, so after each call the preference
    /// matches listGameBox.
    /// </summary>
    public GridItem AddGameBox(RewardType type, int openTime = 0)
    {
        GridItem item = groupBox.AddItem(type, openTime);
        listGameBox.Add(item);
        SaveGameBox();
        return item;
    }
    /// <summary>
    /// Removes the item from tracking only if it is present, but always asks the grid to remove it,
    /// then re-saves.
    /// </summary>
    public void RemoveGameBox(GridItem item)
    {
        if (listGameBox.Contains(item))
        {
            listGameBox.Remove(item);
        }
        groupBox.RemoveItem(item);
        SaveGameBox();
    }
    /// <summary>
    /// The saved format is entries separated by ';', each written as 'type,openTime'. For example,
    /// "2,300;0,0;" splits into three parts; the empty last part is skipped, giving boxes (2,300)
    /// and (0,0). int.Parse throws if a field is not a number.
    /// </summary>
    private void ReadGameBox()
    {
        string savedBoxes = PlayerPrefsTools.GetString("GameBoxList");
        if (!string.IsNullOrEmpty(savedBoxes))
        {
            string[] boxEntries = savedBoxes.Split(';');
            for (int i = 0; i < boxEntries.Length; i++)
            {
                if (!string.IsNullOrEmpty(boxEntries[i]))
                {
                    string[] boxFields = boxEntries[i].Split(',');
                    int type = int.Parse(boxFields[0]);
                    int time = int.Parse(boxFields[1]);
                    RewardType rewardType = (RewardType)type;
                    AddGameBox(rewardType, time);
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds the whole string from listGameBox each time, with ';' after every entry. Each
    /// item's openTime is read as it stands when saving. An empty list stores an empty string,
    /// which ReadGameBox treats as nothing saved.
    /// </summary>
    public void SaveGameBox()
    {
        string boxList = string.Empty;
        for (int i = 0; i < listGameBox.Count; i++)
        {
            int type = (int)listGameBox[i].boxRewardType;
            boxList += type.ToString() + "," + listGameBox[i].openTime + ";";
        }
        PlayerPrefsTools.SetData("GameBoxList", boxList);
    }

    /// <summary>
    /// The grid entry for the active earnings boost; it is null while no boost is shown.
    /// </summary>
    private GridItem spinGridItem;
    /// <summary>
    /// While there is both time remaining and a multiple above 1, one grid entry shows text such as
    /// "45s\nX2" for 45 seconds at double earnings. The entry is created once and refreshed on
    /// later calls. When either condition fails, it is removed and the field is cleared.
    /// </summary>
    private void OnEarningTimeChange(object value)
    {
        if (Singletons<PlayerInfo>.Instance.EarningsMultipleTime > 0 &&
            Singletons<PlayerInfo>.Instance.EarningsMultiple > 1)
        {           
            string boostText = string.Format("{0}s\nX{1}",
                Singletons<PlayerInfo>.Instance.EarningsMultipleTime,
                Singletons<PlayerInfo>.Instance.EarningsMultiple);
            if (spinGridItem == null)
            {
                spinGridItem = groupBox.AddItem(boostText);
            }
            else
            {
                spinGridItem.OnRefreshItem(boostText);
            }
        }
        else
        {
            if (spinGridItem != null)
            {
                groupBox.RemoveItem(spinGridItem);
                spinGridItem = null;
            }
        }
    }
    private void OnFishingNumberChange(object value)
    {
        
    }

    /// <summary>
    /// Repeats OnOpen's map-name and portrait lookup after the map changes.
    /// </summary>
    private void OnMapLevelUp(object value)
    {
        MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
        lblMapName.text = LanguageManager.ToString(mapData.Data.Name);
        FishDataItem fishData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(mapData.Data.FishLevel);
        picPlayerHead.sprite = ResourceManager.Load<Sprite>("Texture/" + fishData.Data.Icon);
    }
    private void OnTaskChange(object value)
    {
        RefreshTask();
    }
    /// <summary>
    /// Task ID 0 means no further task: the button is disabled and the label shows MAX. Otherwise
    /// the label shows the task ID until progress reaches the required amount, and then the check
    /// image replaces it. A null task leaves the label and image unchanged.
    /// </summary>
    private void RefreshTask()
    {
        if (Singletons<PlayerInfo>.Instance.NowTaskID == 0)
        {
            btnTask.interactable = false;
            lblTaskProgress.gameObject.SetActive(true);
            picTaskOK.gameObject.SetActive(false);
            lblTaskProgress.text = string.Format("MAX");
            return;
        }
        else
        {
            btnTask.interactable = true;
        }
        TaskDataItem taskData = Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>().GetNowTaskData();
        if (taskData != null)
        {
            if (taskData.NowProgress >= taskData.Data.TaskRequired)
            {
                lblTaskProgress.gameObject.SetActive(false);
                picTaskOK.gameObject.SetActive(true);
            }
            else
            {
                lblTaskProgress.gameObject.SetActive(true);
                picTaskOK.gameObject.SetActive(false);
                lblTaskProgress.text = string.Format("#{0}", taskData.Data.ID);
            }
        }
    }

    private void OnBtnSkillClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Plays tween element 1 on the level-up group before opening the skill tab.
        GameTools.PlayTweenElement(null, groupLevelUp.transform, TweentriggerType._selected, 1);
        Singletons<ViewManager>.Instance.OpenView<UpGradesView>(UpGradesView.BtnType.Skill);
    }
    /// <summary>
    /// Acts on the candidate cached by the last OnCheckLevelUp: the ship when isLevelUpSkill is
    /// false, otherwise the skill. Gold is checked again here because it may have changed since the
    /// cache was filled. If it falls short, the check runs again to refresh the button.
    /// </summary>
    private void OnBtnLevelUpClick()
    {
        PlaySoundManager.PlayButtonSound();
        SetGuideFingerActive(false);
        if (!isLevelUpSkill)
        {
            if (shipItem != null && Singletons<PlayerInfo>.Instance.Gold >= shipItem.LevelUpSpend)
            {
                isBtnLevelUp = true;
                double levelUpSpend = shipItem.LevelUpSpend;
                // The level rises and task progress is recorded before gold is subtracted, using
                // the cost copied from the cached item.
                Singletons<PlayerInfo>.Instance.NowShipLevel += 1;
                GameTools.SetTaskProgress(TaskType.LevelUpShip);
                Singletons<PlayerInfo>.Instance.Gold -= levelUpSpend;
                GameTools.PlayTweenElement(null, groupLevelUp.transform, TweentriggerType._selected, 2);
            }
            else
            {
                OnCheckLevelUp();
            }
        }
        else
        {
            if (skillItem != null && skillItem.LevelUpSpend != 0 && Singletons<PlayerInfo>.Instance.Gold >= skillItem.LevelUpSpend)
            {
                isBtnLevelUp = true;
                double levelUpSpend = skillItem.LevelUpSpend;
                // The tip spawns before the skill levels up, but its text is read after
                // OnSkillLevelUp, so it shows the description as it stands after the level-up.
                LevelUpTip item = PoolManager.instance.poolPrefab.DoSpawnItem<LevelUpTip>("LevelUpTip",
                    Singletons<ViewManager>.Instance.UIRoot, Vector3.zero);
                skillItem.OnSkillLevelUp();
                item.ShowTip(skillItem.GetDes);
                Singletons<PlayerInfo>.Instance.Gold -= levelUpSpend;
                GameTools.PlayTweenElement(null, groupLevelUp.transform, TweentriggerType._selected, 2);
            }
            else
            {
                OnCheckLevelUp();
            }
        }
    }

    /// <summary>
    /// State cached by OnCheckLevelUp and read by the click handler and by YieldCloseLevelUp.
    /// </summary>
    private SkillDataItem skillItem;
    private ShipDataItem shipItem;
    private bool isBtnLevelUp = false;
    private bool isLevelUpSkill = false;
    private int levelUpCount = 0;
    private LeisureTimeGuidanceType nowLeisureTimeGuidanceType = LeisureTimeGuidanceType.NONE;
    /// <summary>
    /// Counts every skill that can level up, plus the ship if it is affordable; the first ready
    /// skill becomes skillItem. The ship takes priority for the shared button. For example, two
    /// ready skills and an affordable ship give a count of 3, a ship icon, and isLevelUpSkill
    /// false.
    /// </summary>
    private void OnCheckLevelUp()
    {
        skillItem = null;
        shipItem = null;
        levelUpCount = 0;
        for (int i = 0; i < Singletons<PlayerInfo>.Instance.listSkill.Count; i++)
        {
            SkillDataItem item = Singletons<PlayerInfo>.Instance.listSkill[i];
            if (item.CheckIsLevelUp())
            {
                levelUpCount++;
                if (skillItem == null)
                {
                    skillItem = item;
                }
            }
        }
        ShipDataItem tempShipItem = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(Singletons<PlayerInfo>.Instance.NowShipLevel);
        // A ship cost of 0 is excluded, so a level whose cost is zero never counts as upgradable.
        if (tempShipItem != null && Singletons<PlayerInfo>.Instance.Gold >= tempShipItem.LevelUpSpend && tempShipItem.LevelUpSpend != 0f)
        {
            levelUpCount++;
            shipItem = tempShipItem;
        }

        // With nothing to upgrade, the group plays closing tween 3. YieldCloseLevelUp hides it 0.3
        // s later, reading the cached fields again at that moment.
        if (skillItem == null && shipItem == null)
        {
            GameTools.PlayTweenElement(null, groupLevelUp.transform, TweentriggerType._selected, 3);
            StartCoroutine(YieldCloseLevelUp());
        }
        if(skillItem == null && nowLeisureTimeGuidanceType == LeisureTimeGuidanceType.LevelUpSkill)
        {
            SetGuideFingerActive(false);
        }
        if (shipItem != null)
        {
            // In this branch shipItem is non-null, so btnSkill hides and groupLevelUp shows.
            btnSkill.gameObject.SetActive(skillItem == null && shipItem == null);
            groupLevelUp.gameObject.SetActive(skillItem != null || shipItem != null);
            isLevelUpSkill = false;
            picLevelUpIcon.sprite = ResourceManager.Load<Sprite>("Texture/UI_ship_lvlup");
            picLevelUpIconBg.color = GameTools.HexToColor("2ED7D1FF");
        }
        else if (skillItem != null)
        {
            // Here skillItem is non-null, so the visibility is the same as in the ship branch,
            // with the skill's own icon and background color.
            btnSkill.gameObject.SetActive(skillItem == null && shipItem == null);
            groupLevelUp.gameObject.SetActive(skillItem != null || shipItem != null);
            picLevelUpIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + skillItem.Data.Icon);
            isLevelUpSkill = true;
            picLevelUpIconBg.color = GameTools.HexToColor(skillItem.Data.BgColor);
        }

        lblSkillLevelCount.text = levelUpCount.ToString();
        isBtnLevelUp = false;
    }

    /// <summary>
    /// Reads skillItem and shipItem when the wait ends, so a check that runs during the wait
    /// decides what is shown.
    /// </summary>
    private System.Collections.IEnumerator YieldCloseLevelUp()
    {
        yield return new WaitForSeconds(0.3f);
        btnSkill.gameObject.SetActive(skillItem == null && shipItem == null);
        groupLevelUp.gameObject.SetActive(skillItem != null || shipItem != null);
    }

    /// <summary>
    /// The map button is lit and shows its badge only below the maximum map level and when gold
    /// covers a non-zero next-map cost. In every other case it is dimmed to alpha 30/255 with the
    /// badge hidden.
    /// </summary>
    private void OnCheckMapLevelUp()
    {
        int maxLevel = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetMaxMapLevel();
        if (Singletons<PlayerInfo>.Instance.NowMapLevel < maxLevel)
        {
            MapDataItem nextMapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNextMapData();
            if (nextMapData != null &&
                Singletons<PlayerInfo>.Instance.Gold >= nextMapData.LevelUpSpend &&
                nextMapData.LevelUpSpend != 0)
            {
                objMapLevelUp.SetActive(true);
                picMapImage.color = new Color(1, 1, 1, 1);
            }
            else
            {
                objMapLevelUp.SetActive(false);
                picMapImage.color = new Color(1, 1, 1, 30 / 255f);
            }
        }
        else
        {
            objMapLevelUp.SetActive(false);
            picMapImage.color = new Color(1, 1, 1, 30 / 255f);
        }
    }

    private void OnItemEquipChange(object value)
    {
        objItemEquipPrompt.SetActive(GameTools.CheckEquipItemState());
    }
    /// <summary>
    /// Hides all four slots, then shows one slot per equipped item in list order with that item's
    /// icon.
    /// </summary>
    private void OnItemEquipStateChange(object value)
    {
        List<ItemDataItem> listEquipItem = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetDataList(true);
        for (int i = 0; i < groupEquipItemArray.Length; i++)
        {
            groupEquipItemArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < listEquipItem.Count; i++)
        {
            groupEquipItemArray[i].gameObject.SetActive(true);
            picEquipItemIconArray[i].sprite = ResourceManager.Load<Sprite>("Texture/" + listEquipItem[i].Data.Icon);
        }
        if (listEquipItem.Count > 0)
        {
            picEquipBg.gameObject.SetActive(true);
            // The background width is 20 of padding, plus 40 per icon, plus 10 per gap. For 3
            // items that is 20 + 120 + 20 = 160.
            float width = 20 + 40 * listEquipItem.Count + 10 * (listEquipItem.Count - 1);
            picEquipBg.rectTransform.sizeDelta = new Vector2(width, picEquipBg.rectTransform.sizeDelta.y);
        }
        else
        {
            picEquipBg.gameObject.SetActive(false);
        }
    }

    private void GetFishStar(object value)
    {
        // The event payload must be a FishDataItem, otherwise the cast throws.
        groupBox.AddItem((FishDataItem)value);
    }
    /// <summary>
    /// Plays the star animation and updates the count 0.7 s later, so the number changes after the
    /// animation has begun.
    /// </summary>
    public void ShowFishStar()
    {
        GameTools.PlayTweenElement(null, groupFishStarAni, TweentriggerType._selected, 0);
        StartCoroutine(YieldRefreshFishStarNum());
    }
    IEnumerator YieldRefreshFishStarNum()
    {
        yield return new WaitForSeconds(0.7f);
        lblFishStarNum.text = FishDataModule.Stars.ToString();
    }

    /// <summary>
    /// When showing, it records the guidance type and moves the finger. The grid and crew types
    /// need a non-null fingerPos and place the finger half a unit below it; the button types use
    /// that button's position. Unlisted types leave the finger where it was. When hiding, it resets
    /// the type and restarts GameManager's leisure guidance cooldown.
    /// </summary>
    public void SetGuideFingerActive(bool isShow, LeisureTimeGuidanceType type = LeisureTimeGuidanceType.NONE, Transform fingerPos = null)
    {
        if (isShow)
        {
            nowLeisureTimeGuidanceType = type;
            switch (type)
            {
                case LeisureTimeGuidanceType.ItemGridBox:
                case LeisureTimeGuidanceType.DiamondGridBox:
                case LeisureTimeGuidanceType.LevelUpCrew:
                    SetGroupFingerPos(new Vector2(fingerPos.position.x, fingerPos.position.y - 0.5f));
                    break;
                case LeisureTimeGuidanceType.BtnMap:
                    SetGroupFingerPos(btnMap.transform.position);
                    break;
                case LeisureTimeGuidanceType.LevelUpSkill:
                    SetGroupFingerPos(btnLevelUp.transform.position);
                    break;
                case LeisureTimeGuidanceType.BtnTurntable:
                    SetGroupFingerPos(btnTurntable.transform.position);
                    break;
            }
            groupFinger.gameObject.SetActive(true);
        }
        else
        {
            nowLeisureTimeGuidanceType = LeisureTimeGuidanceType.NONE;
            GameManager.instance.LeisureTimeGuidanceCD = GameConfigs.LeisureTimeGuidanceCD;
            groupFinger.gameObject.SetActive(false);
        }
    }
    private void SetGroupFingerPos(Vector2 pos)
    {
        groupFinger.position = pos;
    }

    private void OnBtnPropClick()
    {
        // Logs the same point through two logging calls, plus a named click, before opening the
        // prop view.
        SDKManager.LogByBranch(ZALBEDORPoint.BOSSappearCount);
        SDKManager.LogByFlurry(ZALBEDORPoint.BOSSappearCount);
        SDKManager.LogClickZALBEDOR("itemskill");
        Singletons<ViewManager>.Instance.OpenView<PropView>();
    }
    private void OnPropNumChange(object value)
    {
    }
    /// <summary>
    /// The time label is set only when showing; hiding leaves its last value in place.
    /// </summary>
    public void OnShowPropGuide(bool isShow)
    {
        if (isShow)
        {
            lblPropGuideTime.text = TouchManager.Instance.EnlargeTouchRoundTime.ToString();
        }
        
        groupPropGuide.SetActive(isShow);
    }
    /// <summary>
    /// Restarts every UITweener on the net object from its starting state.
    /// </summary>
    public void OnShowPropTwns()
    {
        UITweener[] tweeners = propTweenObj.GetComponents<UITweener>();
        for (int i = 0; i < tweeners.Length; i++)
        {
            tweeners[i].ResetToBeginning(false);
            tweeners[i].PlayForward();
        }
    }
    protected override void OnLanguageChange(object value)
    {
    }
}
