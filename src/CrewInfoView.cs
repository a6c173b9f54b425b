/*
 * Drives a popup for a single crew member. OnOpen takes the crew and its grid cell from the
 * argument array and fills the icon, description and level. It then sets the diamond price and
 * which of the level-up or video buttons shows. Level-ups are paid with diamonds through the
 * level-up button, or given free through DoReward, and both paths re-run RefreshPrice and rewrite
 * the level label. The CrewVideo event and a language change repeat the same refresh.
 * RegisterEvent and CancelEvent add and remove the same listeners as a pair.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrewInfoView : MessageBoxBase
{
    private Image picIcon;
    private Text lblDes;
    private Button btnLevelUp;
    private Button btnOk;
    private Text lblPrice;
    private Image picDiamond;
    private TweenElement twn;
    private Transform twnTrans;
    private Text lblLevel;
    private Button btnVideo;
    /// <summary>
    /// Crew shown by the popup, assigned in OnOpen; every refresh and button handler reads it.
    /// </summary>
    private CrewDataItem crewData;
    /// <summary>
    /// Grid cell the popup was opened from; may be null, which OnClose and the level-up handler
    /// check before using it.
    /// </summary>
    private GridItem gridItem;
    /// <summary>
    /// Looks up every widget by a fixed child path under this transform, so moving or renaming a
    /// child in the prefab breaks the matching lookup.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.CrewInfo;
        picIcon = GameTools.FindComponent<Image>(transform, "GroupIcon/picIconMask/picIcon");
        lblDes = GameTools.FindComponent<Text>(transform, "GameObject/Root/picBg/lblDes");
        btnLevelUp = GameTools.FindComponent<Button>(transform, "GameObject/Root/picBg/btnLevelUp");
        btnOk = GameTools.FindComponent<Button>(transform, "GameObject/Root/picBg/btnOk");
        lblPrice = GameTools.FindComponent<Text>(transform, "GameObject/Root/picBg/btnLevelUp/lblPrice");
        picDiamond = GameTools.FindComponent<Image>(transform, "GameObject/Root/picBg/btnLevelUp/picDiamond");
        twnTrans = transform.Find("GameObject");
        lblLevel = GameTools.FindComponent<Text>(transform, "GroupIcon/lblLevel");
        btnVideo = GameTools.FindComponent<Button>(transform, "GameObject/Root/picBg/btnVideo");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        EventDispatcher.Instance.AddListenerTrigger("CrewVideo", CrewVideo);
        btnLevelUp.onClick.AddListener(OnBtnLevelUpClick);
        btnOk.onClick.AddListener(OnBtnOkClick);
        btnVideo.onClick.AddListener(OnBtnVideoClick);
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        // The array must hold the crew at index 1 and the grid item at index 2; the casts throw on
        // other types, while a null grid item passes through.
        crewData = (CrewDataItem)value[1];
        gridItem = (GridItem)value[2];
        picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + crewData.Data.Icon);
        lblDes.text = crewData.GetDes;
        lblLevel.text = "L" + crewData.Level;

        // CrewVideo only toggles which button is visible and leaves the price and interactable
        // state that RefreshPrice set.
        RefreshPrice();
        CrewVideo(null);

    }

    private void RefreshPrice()
    {
        // A zero spend means no further level: MAX is shown without the diamond and the button is
        // disabled. Otherwise the button is enabled only when the player can pay, for example 50
        // diamonds against a price of 40.
        if (crewData.LevelUpSpend == 0)
        {
            lblPrice.text = "MAX";
            picDiamond.gameObject.SetActive(false);
            btnLevelUp.interactable = false;
        }
        else
        {
            picDiamond.gameObject.SetActive(true);
            lblPrice.text = crewData.LevelUpSpend.ToString();
            if (Singletons<PlayerInfo>.Instance.Diamond >= crewData.LevelUpSpend)
            {
                btnLevelUp.interactable = true;
            }
            else
            {
                btnLevelUp.interactable = false;
            }
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        if (gridItem != null)
        {
            gridItem.gameObject.SetActive(true);
        }
        // Plays the open animation backwards; the returned tween element is kept in twn and reused
        // on the next close.
        twn = GameTools.PlayReverseTweenElement(twn, transform, TweentriggerType._onOpen);
    }

    protected override void CancelEvent()
    {
        base.CancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger("CrewVideo", CrewVideo);
        btnLevelUp.onClick.RemoveAllListeners();
        btnOk.onClick.RemoveAllListeners();
        btnVideo.onClick.RemoveAllListeners();
    }

    private void OnBtnLevelUpClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Affordability is checked again at click time. Diamonds are taken before OnCrewLevelUp,
        // so the charge is the price displayed when the player clicked.
        if (Singletons<PlayerInfo>.Instance.Diamond >= crewData.LevelUpSpend)
        {
            Singletons<PlayerInfo>.Instance.Diamond -= crewData.LevelUpSpend;
            crewData.OnCrewLevelUp();
            RefreshPrice();
            lblLevel.text = "L" + crewData.Level;
            if (gridItem != null)
            {
                gridItem.SetRoundEffectActive(false);
            }
        }
    }

    private void OnBtnOkClick()
    {
        PlaySoundManager.PlayButtonSound();
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }

    private void OnBtnVideoClick()
    {
        SDKManager.Instance.ShowRewardAd((int)VedioEvent.OfflineInterstitialCheck);
    }

    /// <summary>
    /// Levels the crew up without charging diamonds and clears PlayerInfo.IsCrewVideo. It then
    /// hides the video button and restores the level-up button.
    /// </summary>
    public void DoReward()
    {
        crewData.OnCrewLevelUp();
        RefreshPrice();
        PlayerInfo.IsCrewVideo = false;
        btnVideo.gameObject.SetActive(false);
        btnLevelUp.gameObject.SetActive(true);
        lblLevel.text = "L" + crewData.Level;
    }

    private void CrewVideo(object value)
    {
        // For a video crew, PlayerInfo.IsCrewVideo picks exactly one of the video and level-up
        // buttons; other crews always show the level-up button. The argument is ignored, so
        // callers pass null.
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

    protected override void OnLanguageChagne(object value)
    {
        lblDes.text = crewData.GetDes;
        lblLevel.text = "L" + crewData.Level;
        RefreshPrice();
        CrewVideo(null);
    }
}
