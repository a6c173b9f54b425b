/*
 * Shows a box's reward and pays it out. InitView binds the child widgets once, and RegisterEvent
 * and CancelEvent attach and detach the two buttons. OnOpen reads the reward type and the hidden
 * cell from its arguments, derives the reward from the current map level and fills both labels.
 * The claim button pays at once through DoReward(false), while the video button only requests an
 * ad, so the doubled payout depends on DoReward(true) being called from outside. The gridItem
 * field links the steps: DoReward removes the cell and clears the field, and OnClose shows again
 * any cell still held.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A gold or diamond box from the box bar. Claim pays the reward, the ad pays it twice over; both
/// remove the box.
/// </summary>
public class GameBoxInfoView : MessageBoxBase
{
    private Image picIcon;
    private Text lblRewardValue;
    private Image picRewardIcon;
    private Button btnClaim;
    private Button btnVideo;
    private Text lblVideoRewardValue;
    private RewardType rewardType;
    /// <summary>
    /// Set in OnOpen and reused by DoReward, so the amount paid is the amount the labels showed.
    /// </summary>
    private double rewardValue;
    private GridItem gridItem;

    public GameBoxInfoView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.BoxInfo;
        picIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picIcon");
        lblRewardValue = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblRewardValue");
        picRewardIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picRewardIcon");
        btnClaim = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnClaim");
        btnVideo = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnVideo");
        lblVideoRewardValue = GameTools.FindComponent<Text>(transform, "GameObject/Root/btnVideo/lblRewardValue");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnClaim.onClick.AddListener(OnBtnClaimClick);
        btnVideo.onClick.AddListener(OnBtnVideoClick);
    }

    protected override void CancelEvent()
    {
        base.CancelEvent();
        btnClaim.onClick.RemoveAllListeners();
        btnVideo.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// value[1] is the box's RewardType (Gold or Diamond) and value[2] its GridItem, which hid
    /// itself before opening.
    /// </summary>
    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        rewardType = (RewardType)value[1];
        gridItem = (GridItem)value[2];
        // Any type other than Diamond takes the gold branch and the gold icon.
        if (rewardType == RewardType.Diamond)
        {
            picIcon.sprite = ResourceManager.Load<Sprite>("Texture/UI_Icon_14");
            rewardValue = NumericalFormula.GetBoxRewardDiamond(Singletons<PlayerInfo>.Instance.NowMapLevel);
            lblRewardValue.text = "Reward:" + rewardValue;
            // The ad label shows twice the base; for example, 40 diamonds shows 80.
            lblVideoRewardValue.text = (rewardValue * 2).ToString();
        }
        else
        {
            picIcon.sprite = ResourceManager.Load<Sprite>("Texture/UI_Icon_15");
            rewardValue = NumericalFormula.GetBoxRewardGold(Singletons<PlayerInfo>.Instance.NowMapLevel);
            // Gold goes through GoldToString for display, while diamonds print the raw number.
            lblRewardValue.text = "Reward:" + GameTools.GoldToString(rewardValue, true, true);
            lblVideoRewardValue.text = GameTools.GoldToString(rewardValue * 2, true, true);
        }
        picRewardIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + GameTools.GetIconNameByRewardType(rewardType));
    }

    /// <summary>
    /// A box that was not claimed shows its cell again.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        // Null after DoReward, or when the view was never opened.
        if (gridItem != null)
        {
            gridItem.gameObject.SetActive(true);
            gridItem = null;
        }
    }

    private void OnBtnClaimClick()
    {
        PlaySoundManager.PlayButtonSound();
        DoReward(false);
    }

    private void OnBtnVideoClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Diamond boxes ask for the Gem ad and all others ask for Coin; nothing is paid here.
        SDKManager.Instance.ShowRewardAd(rewardType == RewardType.Diamond ? (int)VedioEvent.Gem : (int)VedioEvent.Coin);
    }

    /// <summary>
    /// Pays the reward (twice the amount after the ad), removes the box cell and closes.
    /// </summary>
    public void DoReward(bool isVideo)
    {
        // An ad claim doubles the stored value, so a gold reward of 1000 pays 2000.
        GameTools.SetValueByRewardType(rewardType, isVideo ? rewardValue * 2 : rewardValue, TipType.Main);

        string point = rewardType == RewardType.Diamond ? ZALBEDORPoint.DiamondBoxGetCount : ZALBEDORPoint.GoldBoxGetCount;
        SDKManager.LogClickZALBEDOR(point);
        SDKManager.LogByFlurry(point);
        SDKManager.LogByBranch(point);

        Singletons<ViewManager>.Instance.GetView<MainView>().RemoveGameBox(gridItem);
        // Cleared before closing so that OnClose does not show the cell just removed.
        gridItem = null;
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }

    protected override void OnLanguageChagne(object value)
    {
    }
}
