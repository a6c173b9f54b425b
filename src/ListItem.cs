/*
 * Renders one upgrade row that holds either a skill or a crew member. OnRefresh stores the data
 * and dispatches on its runtime type. Skills are priced in gold and crew in diamonds; in both, a
 * LevelUpSpend of zero means no further level-up, shown as a max label with a disabled button.
 * Crew rows have three display states: not open, open but locked, and unlocked. For video crews,
 * the CrewVideo event swaps the level-up button for a video button. The level-up click charges the
 * price read before the level-up call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListItem : ItemBase
{
    private Image picIcon;
    private Text lblLevel;
    private Text lblName;
    private Text lblDes;
    private Text lblPrice;
    private Transform lblMax;
    private Button btnLevelUp;
    private Image picLock;
    private Slider sldLevel;
    private Image picSldValue;
    private Image picBg;
    private Image picDiamond;
    private Button btnVideo;
    /// <summary>
    /// Current row data, a SkillDataItem or a CrewDataItem; the refreshes and handlers branch on
    /// its runtime type, and data of any other type is stored but not shown.
    /// </summary>
    public DataItemBase data;
    /// <summary>
    /// Looked up on the first refresh and then cached, with zero meaning not yet looked up; these
    /// are the divisors of the level slider.
    /// </summary>
    private int maxSkillLevel;
    private int maxCrewLevel;
    private TweenScale twn;

    /// <summary>
    /// Finds widgets by fixed child paths; lblMax is taken as a Transform because only its active
    /// state is used.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        picIcon = GameTools.FindComponent<Image>(transform, "picIcon");
        lblLevel = GameTools.FindComponent<Text>(transform, "lblLevel");
        lblName = GameTools.FindComponent<Text>(transform, "lblName");
        lblDes = GameTools.FindComponent<Text>(transform, "lblDes");
        lblPrice = GameTools.FindComponent<Text>(transform, "btnLevelUp/lblPrice");
        lblMax = GameTools.FindComponent<Transform>(transform, "btnLevelUp/lblMax");
        btnLevelUp = GameTools.FindComponent<Button>(transform, "btnLevelUp");
        picLock = GameTools.FindComponent<Image>(transform, "btnLevelUp/picLock");
        sldLevel = GameTools.FindComponent<Slider>(transform, "Slider");
        picSldValue = GameTools.FindComponent<Image>(transform, "Slider/FillArea/Fill");
        picBg = GameTools.FindComponent<Image>(transform, "picBg");
        picDiamond = GameTools.FindComponent<Image>(transform, "btnLevelUp/picDiamond");
        btnVideo = GameTools.FindComponent<Button>(transform, "btnVideo");
    }

    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // Every row listens for CrewVideo, skill rows included, and CrewVideo filters them out.
        EventDispatcher.Instance.AddListenerTrigger("CrewVideo", CrewVideo);
        btnLevelUp.onClick.AddListener(OnBtnLevelUpClick);
        btnVideo.onClick.AddListener(OnBtnVideoClick);
    }

    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger("CrewVideo", CrewVideo);
        btnLevelUp.onClick.RemoveAllListeners();
        btnVideo.onClick.RemoveAllListeners();
    }

    public void OnRefresh(DataItemBase data)
    {
        this.data = data;

        if (data is SkillDataItem)
        {
            SkillDataItem skill = data as SkillDataItem;
            RefreshSkillItem(skill);
        }
        else if (data is CrewDataItem)
        {
            CrewDataItem crew = data as CrewDataItem;
            RefreshCrewItem(crew);
        }
    }

    private void RefreshSkillItem(SkillDataItem skillData)
    {
        btnLevelUp.gameObject.SetActive(true);
        picLock.gameObject.SetActive(false);
        picIcon.color = Color.white;
        picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + skillData.Data.Icon);
        lblName.text = LanguageManager.ToString(skillData.Data.Name);
        OnRefreshSkillInfo();

    }

    /// <summary>
    /// Public entry for redrawing a skill row in place; it does nothing when the row holds other
    /// data.
    /// </summary>
    public void OnRefreshSkillInfo()
    {
        if (!(data is SkillDataItem))
        {
            return;
        }
        // Skill rows never show the video button or the diamond icon, which an earlier crew
        // refresh of this row may have turned on.
        btnVideo.gameObject.SetActive(false);
        picDiamond.gameObject.SetActive(false);
        picBg.gameObject.SetActive(true);
        SkillDataItem skill = data as SkillDataItem;
        lblDes.text = skill.GetDes;
        lblLevel.text = "L" + skill.Level;
        if (maxSkillLevel == 0)
        {
            maxSkillLevel = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataMaxLevel(skill.Data.SkillID, LevelUpType.Skill);
        }

        picBg.color = GameTools.HexToColor(skill.Data.BgColor);
        // The slider fill is level over max level, for example level 3 of 10 gives 0.3.
        sldLevel.value = (float)skill.Level / maxSkillLevel;
        lblMax.gameObject.SetActive(skill.LevelUpSpend == 0);
        lblPrice.gameObject.SetActive(skill.LevelUpSpend != 0);

        if (skill.LevelUpSpend != 0)
        {
            lblPrice.text = GameTools.GoldToString(skill.LevelUpSpend, true);
        }
        // A zero price disables the button; otherwise it is enabled only while gold covers the
        // price.
        if (skill.LevelUpSpend == 0)
        {
            btnLevelUp.interactable = false;
        }
        else
            btnLevelUp.interactable = Singletons<PlayerInfo>.Instance.Gold >= skill.LevelUpSpend;
    }

    /// <summary>
    /// Refreshes from the given crew or, with null, from the stored data, returning if that is not
    /// a crew; a crew passed in is not stored in data.
    /// </summary>
    public void RefreshCrewItem(CrewDataItem crew = null)
    {
        CrewDataItem crewData = null;
        if (crew == null)
        {
            if (!(data is CrewDataItem)) return;
            crewData = data as CrewDataItem;
        }
        else
            crewData = crew;

        picBg.gameObject.SetActive(false);
        btnVideo.gameObject.SetActive(false);
        // IsOpen decides whether the crew is revealed at all; IsUnLock then decides whether it can
        // be levelled.
        if (crewData.IsOpen)
        {
            lblName.text = crewData.Data.Name;
            lblLevel.text = "L" + crewData.Level;
            if (maxCrewLevel == 0)
            {
                maxCrewLevel = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataMaxLevel(crewData.Data.ID, LevelUpType.Crew);
            }
            sldLevel.value = (float)crewData.Level / maxCrewLevel;
            lblPrice.gameObject.SetActive(crewData.IsUnLock);
            picLock.gameObject.SetActive(!crewData.IsUnLock);

            picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + crewData.Data.Icon);

            lblDes.text = crewData.GetDes;
            btnLevelUp.gameObject.SetActive(true);
            if (crewData.IsUnLock)
            {
                picDiamond.gameObject.SetActive(true);
                picIcon.color = Color.white;
                // MAX needs both a zero price and a non-zero level, so a level-0 crew with a zero
                // price shows the price 0 instead of MAX.
                bool enableMax = crewData.LevelUpSpend == 0 && crewData.Level != 0;

                lblMax.gameObject.SetActive(enableMax);
                picDiamond.gameObject.SetActive(!enableMax);


                if (crewData.LevelUpSpend == 0 && crewData.Level != 0)
                {
                    lblPrice.text = string.Empty;
                    btnLevelUp.interactable = false;
                }
                else
                {
                    lblPrice.text = crewData.LevelUpSpend.ToString();
                    btnLevelUp.interactable = Singletons<PlayerInfo>.Instance.Diamond >= crewData.LevelUpSpend;
                }
                // For a video crew this may replace the level-up button with the video button.
                CrewVideo(null);

            }
            else
            {
                picDiamond.gameObject.SetActive(false);
                // Open but locked: gray icon and lock mark, with the button shown but disabled.
                picIcon.color = Color.gray;
                lblMax.gameObject.SetActive(false);
                picDiamond.gameObject.SetActive(true);
                btnLevelUp.interactable = false;
            }
        }
        else
        {
            // Not open: the name is hidden behind question marks and the lock description replaces
            // the normal one. The slider is empty and no level-up button is shown.
            picDiamond.gameObject.SetActive(false);
            sldLevel.value = 0;
            picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + crewData.Data.Icon);
            lblName.text = "??????";
            lblLevel.text = string.Empty;
            lblDes.text = crewData.Data.LockDes;
            btnLevelUp.gameObject.SetActive(false);
        }
    }

    private void OnBtnLevelUpClick()
    {
        PlaySoundManager.PlayButtonSound();
        // The scale tween is fetched once and replayed from the start on each click, whether or
        // not the level-up goes through.
        if (twn == null)
        {
            twn = transform.GetComponent<TweenScale>();
        }
        twn.ResetToBeginning();
        twn.PlayForward();
        if (data is SkillDataItem)
        {
            SkillDataItem skill = data as SkillDataItem;
            if (Singletons<PlayerInfo>.Instance.Gold >= skill.LevelUpSpend)
            {
                // The price is read before OnSkillLevelUp, so gold is charged at the price shown
                // even if levelling changes LevelUpSpend. Crews follow the same order with
                // diamonds.
                double preSpend = skill.LevelUpSpend;
                skill.OnSkillLevelUp();
                Singletons<PlayerInfo>.Instance.Gold -= preSpend;
            }
        }
        else if (data is CrewDataItem)
        {
            CrewDataItem crew = data as CrewDataItem;
            if (Singletons<PlayerInfo>.Instance.Diamond >= crew.LevelUpSpend)
            {
                int preSpend = crew.LevelUpSpend;
                crew.OnCrewLevelUp();
                Singletons<PlayerInfo>.Instance.Diamond -= preSpend;
            }
        }
    }

    private void OnBtnVideoClick()
    {
        // Registers this row with UpGradesView before the reward ad is requested.
        Singletons<ViewManager>.Instance.GetView<UpGradesView>().OnVideoCrewItem(this);
        SDKManager.Instance.ShowRewardAd((int)VedioEvent.OfflineCheck);
    }

    private void CrewVideo(object value)
    {
        // Returns for skill rows. For video crews, IsCrewVideo picks the video or the level-up
        // button; other crews keep the level-up button.
        CrewDataItem crewData = data as CrewDataItem;
        if (crewData == null) return;
        bool isVideo = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().IsVideoCrew(crewData.Data.ID);
        if (isVideo)
        {
            btnVideo.gameObject.SetActive(PlayerInfo.IsCrewVideo);
            btnLevelUp.gameObject.SetActive(!PlayerInfo.IsCrewVideo);
        }
        else
        {
            btnVideo.gameObject.SetActive(false);
            btnLevelUp.gameObject.SetActive(true);
        }
    }
}
