/*
 * A grid cell that shows one of four kinds of content: a box, a crew member, a spin reward or a
 * fish star. Which one depends on the OnRefreshItem overload called. Each overload records
 * gridType, and SetObj turns on only that group's child object and tints the background;
 * OnBtnClick later uses gridType to choose which MessageBoxView to open. Item boxes subscribe to
 * "GameTimer" for a countdown and crew cells to "OnDiamondChange". DoDeSpawn drops both
 * subscriptions, and three of the four overloads run it through Refresh so a reused cell sheds old
 * listeners. OnMove and Update slide the cell to a new local position.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridItem : ItemBase
{
    Image picBg;

    GameObject objBox;
    Image picBoxIcon;

    GameObject objCrew;
    Image picCrewIcon;

    GameObject objSpin;
    Text lblSpinReward;

    GameObject objFishStar;
    Image picFishStarIcon;

    Button btnClick;

    GameObject roundEffect;

    /// <summary>
    /// Picks which child group SetObj shows and which view OnBtnClick opens; only the OnRefreshItem
    /// overloads set it.
    /// </summary>
    private GridType gridType;

    private float speed;
    private bool isMove;
    private Vector3 targetPos;

    private CrewDataItem crewData;
    public CrewDataItem CrewData
    {
        get { return crewData; }
        set
        {
            crewData = value;
        }
    }

    /// <summary>
    /// True while OnDiamondChange is registered, so DoDeSpawn removes that listener once and only
    /// when it was added.
    /// </summary>
    bool isRegisterDiamond;

    private string spinData;
    public RewardType boxRewardType;
    /// <summary>
    /// Remaining countdown for an item box, lowered by one on each "GameTimer" event and by 300 in
    /// DoReward; it can drop below zero.
    /// </summary>
    public int openTime;
    /// <summary>
    /// True while GameTimer is subscribed to "GameTimer"; every removal checks and clears it first,
    /// so the removal runs once.
    /// </summary>
    bool isRegister;

    FishDataItem fishData;

    /// <summary>
    /// Child lookups follow fixed hierarchy paths; for the transform.Find calls, a missing child
    /// returns null and the .gameObject access throws.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        picBg = GameTools.FindComponent<Image>(transform, "picBg/Image");

        objBox = transform.Find("GroupBox").gameObject;
        picBoxIcon = GameTools.FindComponent<Image>(transform, "GroupBox/picMask/AN_Icon/picIcon");

        objCrew = transform.Find("GroupCrew").gameObject;
        picCrewIcon = GameTools.FindComponent<Image>(transform, "GroupCrew/picMask/picIcon");

        objSpin = transform.Find("GroupSpin").gameObject;
        lblSpinReward = GameTools.FindComponent<Text>(transform, "GroupSpin/lblSpinReward");

        objFishStar = transform.Find("GroupFishStar").gameObject;
        picFishStarIcon = GameTools.FindComponent<Image>(transform, "GroupFishStar/picMask/AN_Icon/picIcon");

        // The background object itself serves as the button for the whole cell.
        btnClick = GameTools.FindComponent<Button>(transform, "picBg");

        roundEffect = transform.Find("RoundEffect").gameObject;

    }

    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();

        btnClick.onClick.AddListener(OnBtnClick);
    }

    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();

        btnClick.onClick.RemoveListener(OnBtnClick);
    }

    /// <summary>
    /// Runs on each "GameTimer" event. While time is left it lowers openTime and broadcasts it with
    /// this cell's hash code, so listeners can tell cells apart. The first call that finds openTime
    /// at zero or below unsubscribes instead. Starting at 2: the first tick sends 1, the second
    /// sends 0, and the third unsubscribes without sending.
    /// </summary>
    void GameTimer(object value)
    {
        if (openTime > 0)
        {
            openTime--;

            EventDispatcher.Instance.InvokeTrigger("GameBoxItemOpenTime", this.GetHashCode(), openTime);
        }
        else
        {
            if (isRegister)
            {
                isRegister = false;
                EventDispatcher.Instance.RemoveListenerTrigger("GameTimer", GameTimer);
            }
        }
        
    }

    // 打开了宝箱
    public void DoReward()
    {
        // Takes 300 off the countdown in one step: 250 becomes -50, the new value is broadcast,
        // and because it is not above zero the timer listener is removed.
        openTime -= 300;
        EventDispatcher.Instance.InvokeTrigger("GameBoxItemOpenTime", this.GetHashCode(), openTime);
        if (openTime <= 0 && isRegister)
        {
            isRegister = false;
            EventDispatcher.Instance.RemoveListenerTrigger("GameTimer", GameTimer);
        }
    }



    public void OnMove(Vector3 pos)
    {
        // Only starts the slide; Update does the moving, so a second call while moving just
        // retargets it.
        targetPos = pos;
        speed = Vector3.Distance(transform.localPosition, pos);
        isMove = true;
    }


    void Update()
    {
        if (isMove)
        {
            // Lerp with factor deltaTime × 5 closes a fixed share of the remaining gap each frame,
            // so the cell eases in. At 60 fps that is about 8% per frame, and a 100-unit move
            // falls under the 1-unit stop threshold after roughly 53 frames.
            transform.localPosition = Vector3.Lerp(transform.localPosition, targetPos, Time.deltaTime * 5);
            float distance = Vector3.Distance(transform.localPosition, targetPos);
            if (distance < 1)
            {
                isMove = false;
            }
        }
    }

    public void OnRefreshItem(CrewDataItem crewData)
    {
        // Refresh clears earlier listeners and hides the round effect, which then stays off until
        // the next "OnDiamondChange" event.
        Refresh();
        gridType = GridType.Crew;
        CrewData = crewData;
        SetObj(gridType, "FFFFFFFF");

        // The flag is set alongside the subscription so DoDeSpawn knows this listener must be
        // removed.
        isRegisterDiamond = true;

        picCrewIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + crewData.Data.Icon);

        // 监听钻石消耗
        EventDispatcher.Instance.AddListenerTrigger("OnDiamondChange", OnDiamondChange);
    }

    /// <summary>
    /// Shows the round effect when the crew level-up is affordable: cost 50 with 80 diamonds turns
    /// it on, cost 100 with 80 turns it off. Does nothing once the cell has another type.
    /// </summary>
    void OnDiamondChange(object value)
    {
        if (gridType == GridType.Crew)
        {
            if (crewData.LevelUpSpend <= Singletons<PlayerInfo>.Instance.Diamond)
            {
                SetRoundEffectActive(true);
            }
            else
            {
                SetRoundEffectActive(false);
            }
        }
    }

    /// <summary>
    /// Spin cell. Unlike the other overloads it does not call Refresh, so it leaves any existing
    /// listener registrations as they are and turns the round effect on.
    /// </summary>
    public void OnRefreshItem(string Data)
    {
        SetRoundEffectActive(true);
        gridType = GridType.Spin;
        lblSpinReward.text = Data;
        spinData = Data;
        SetObj(gridType, "89CCCAFF");
    }

    /// <summary>
    /// Box cell. Only the Item type starts the countdown and the round effect; Diamond and Gold
    /// boxes store openTime but never tick it down.
    /// </summary>
    public void OnRefreshItem(RewardType type, int openTime = 0)
    {
        Refresh();

        // 倒计时
        gridType = GridType.Box;
        this.openTime = openTime;


        boxRewardType = type;

        string icon = "Texture/";

        string bgColor = string.Empty;

        // A type not listed here leaves bgColor empty, so SetObj keeps the previous background
        // colour, and the icon path stays "Texture/".
        switch (type)
        {
            case RewardType.Diamond:
                bgColor = "AB8CC0FF";
                icon += "UI_Icon_14";
                break;
            case RewardType.Gold:
                bgColor = "38BB68FF";
                icon += "UI_Icon_15";
                break;
            case RewardType.Item:
                SetRoundEffectActive(true);
                bgColor = "F8B133FF";
                icon += "UI_Icon_12";

                isRegister = true;

                EventDispatcher.Instance.AddListenerTrigger("GameTimer", GameTimer);
                break;
        }

        SetObj(gridType, bgColor);

        picBoxIcon.sprite = ResourceManager.Load<Sprite>(icon);
    }

    public void OnRefreshItem(FishDataItem fishData)
    {
        Refresh();
        this.fishData = fishData;
        gridType = GridType.FishStar;

        SetObj(gridType, "89CCCAFF");
    }

    /// <summary>
    /// Hides all four groups, then shows the one for type; a type outside these four leaves all of
    /// them hidden. An empty bgColor keeps the current colour.
    /// </summary>
    void SetObj(GridType type, string bgColor = "")
    {
        objBox.SetActive(false);
        objCrew.SetActive(false);
        objFishStar.SetActive(false);
        objSpin.SetActive(false);

        switch (type)
        {
            case GridType.Box:
                objBox.SetActive(true);
                break;
            case GridType.Crew:
                objCrew.SetActive(true);
                break;
            case GridType.FishStar:
                objFishStar.SetActive(true);
                break;
            case GridType.Spin:
                objSpin.SetActive(true);
                break;
        }

        if (!string.IsNullOrEmpty(bgColor))
            picBg.color = GameTools.HexToColor(bgColor);
    }

    /// <summary>
    /// Resets a reused cell: drops the listeners of its previous role and hides the round effect
    /// before the new role is set up.
    /// </summary>
    void Refresh()
    {
        DoDeSpawn();
        SetRoundEffectActive(false);
    }

    // 点击宝箱
    void OnBtnClick()
    {

        // Box and crew clicks hide the guide finger, hide this cell and open MessageBoxView with
        // this cell passed along; item boxes also pass the remaining openTime. Spin and fish star
        // clicks leave the cell visible.
        PlaySoundManager.PlayButtonSound();

        if (gridType == GridType.Box)
        {
            // 道具箱
            Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(false, LeisureTimeGuidanceType.NONE, null);

            if (boxRewardType == RewardType.Item)
            {
                gameObject.SetActive(false);
                Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(MessageBoxViewType.ItemUnLock, boxRewardType, this, openTime);
            }
            else
            {
                gameObject.SetActive(false);
                Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(MessageBoxViewType.BoxInfo, boxRewardType, this);
            }
        }
        else if (gridType == GridType.Crew)
        {
            Singletons<ViewManager>.Instance.GetView<MainView>().SetGuideFingerActive(false, LeisureTimeGuidanceType.NONE, null);
            PlaySoundManager.Instance.PlayAudio("crew_click");
            gameObject.SetActive(false);
            Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(MessageBoxViewType.CrewInfo, CrewData, this);
        }
        else if (gridType == GridType.Spin)
        {
            Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(MessageBoxViewType.SpinInfo, this);
        }
        else if (gridType == GridType.FishStar)
        {
            Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(MessageBoxViewType.FishStar, fishData, this);
        }



    }

    /// <summary>
    /// Both flags are cleared as listeners are removed, so calling this again does nothing.
    /// </summary>
    public void DoDeSpawn()
    {
        if (isRegister)
        {
            isRegister = false;
            EventDispatcher.Instance.RemoveListenerTrigger("GameTimer", GameTimer);
        }
        if (isRegisterDiamond)
        {
            isRegisterDiamond = false;
            EventDispatcher.Instance.RemoveListenerTrigger("OnDiamondChange", OnDiamondChange);
        }
    }

    /// <summary>
    /// SetActive is called only when the state actually changes.
    /// </summary>
    public void SetRoundEffectActive(bool isActive)
    {
        if (isActive)
        {
            if (!roundEffect.activeSelf)
            {
                roundEffect.SetActive(true);
            }
        }
        else
        {
            if (roundEffect.activeSelf)
            {
                roundEffect.SetActive(false);
            }
        }

    }

}
