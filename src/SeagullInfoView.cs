/*
 * A message box for the seagull reward that starts on a video button and switches to a claim
 * button once DoReward runs. DoReward picks the reward type from a stored counter, shows the
 * amount and sets isReward, but pays nothing itself. OnClose does the payout: diamonds, gold, or
 * an OpenItemBoxView with a box item list. It then clears isReward so a repeated close pays
 * nothing more. OnOpen resets the view to its pre-reward state each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeagullInfoView : MessageBoxBase
{
    private Image picIcon;
    private GameObject groupReward;
    private Text lblRewardValue;
    private Image picRewardIcon;
    private Image picStartIcon;
    private GameObject groupBtnVideo;
    private GameObject groupBtnClaim;
    private Button btnClaim;
    private Button btnVideo;
    private Text lblItemReward;
    /// <summary>
    /// Set by DoReward or the claim button, then read and cleared in OnClose; it is the only gate
    /// on paying out.
    /// </summary>
    private bool isReward;
    private RewardType rewardType;
    /// <summary>
    /// diamondValue and goldValue hold the amounts computed in DoReward until OnClose pays them.
    /// </summary>
    private int diamondValue;
    private double goldValue;

    public SeagullInfoView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.Seagull;
        picIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picIcon");
        groupReward = transform.Find("GameObject/Root/GroupReward").gameObject;
        lblItemReward = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblItemReward");
        lblRewardValue = GameTools.FindComponent<Text>(transform, "GameObject/Root/GroupReward/lblRewardValue");
        picRewardIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/GroupReward/picRewardIcon");
        picStartIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picStartIcon");
        groupBtnVideo = transform.Find("GameObject/Root/GroupBtnVideo").gameObject;
        groupBtnClaim = transform.Find("GameObject/Root/GroupBtnClaim").gameObject;
        btnClaim = GameTools.FindComponent<Button>(transform, "GameObject/Root/GroupBtnClaim/btnClaim");
        btnVideo = GameTools.FindComponent<Button>(transform, "GameObject/Root/GroupBtnVideo/btnVideo");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnClaim.onClick.AddListener(OnBtnClaimClick);
        btnVideo.onClick.AddListener(OnBtnVideoClick);
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        isReward = false;
        picIcon.gameObject.SetActive(false);
        picStartIcon.gameObject.SetActive(true);
        groupBtnVideo.SetActive(true);
        groupBtnClaim.SetActive(false);
        groupReward.SetActive(false);
        lblItemReward.gameObject.SetActive(false);
    }

    public override void OnClose()
    {
        base.OnClose();
        // Closing without a reward skips the switch, so rewardType is not read.
        if (isReward == false)
        {
            return;
        }
        switch (rewardType)
        {
            case RewardType.Diamond:
                GameTools.SetValueByRewardType(RewardType.Diamond, diamondValue, TipType.Main);
                break;
            case RewardType.Gold:
                GameTools.SetValueByRewardType(RewardType.Gold, goldValue, TipType.Main);
                break;
            case RewardType.Item:
                // The list from GetBoxItem is passed as the first argument; OpenItemBoxView.OnOpen
                // reads its first value as the item list.
                Singletons<ViewManager>.Instance.OpenView<OpenItemBoxView>(NumericalFormula.GetBoxItem(), null);
                break;
        }
        // Cleared after paying so a second OnClose pays nothing.
        isReward = false;
    }

    private void OnBtnClaimClick()
    {
        // Setting the flag before closing lets OnClose pay. DoReward has already set it, so any
        // close after DoReward pays too.
        isReward = true;
        PlaySoundManager.PlayButtonSound();
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }

    private void OnBtnVideoClick()
    {
        PlaySoundManager.PlayButtonSound();
        // This only requests the ad; DoReward does the reward work.
        SDKManager.Instance.ShowRewardAd((int)VedioEvent.Seagull);
    }

    public void DoReward()
    {
        isReward = true;
        groupBtnVideo.SetActive(false);
        groupBtnClaim.SetActive(true);
        picStartIcon.gameObject.SetActive(false);
        // Counter values 0 and 1 give diamonds, 2 gives an item box, and from 3 on
        // GetBoxRewardType decides. The counter is then stored one higher through
        // PlayerPrefsTools.
        int getCount = PlayerPrefsTools.GetInt("SeagullGetCount", 0);
        if (getCount == 0)
        {
            rewardType = RewardType.Diamond;
        }
        else if (getCount == 1)
        {
            rewardType = RewardType.Diamond;
        }
        else if (getCount == 2)
        {
            rewardType = RewardType.Item;
        }
        else
        {
            rewardType = NumericalFormula.GetBoxRewardType();
        }
        getCount++;
        PlayerPrefsTools.SetData("SeagullGetCount", getCount);

        picIcon.gameObject.SetActive(true);
        // An item reward hides the amount group and shows lblItemReward instead.
        groupReward.SetActive(rewardType != RewardType.Item);
        lblItemReward.gameObject.SetActive(rewardType == RewardType.Item);

        switch (rewardType)
        {
            case RewardType.Diamond:
                picIcon.sprite = ResourceManager.Load<Sprite>("Texture/UI_Icon_14");
                diamondValue = NumericalFormula.GetBoxRewardDiamond(Singletons<PlayerInfo>.Instance.NowMapLevel);
                picRewardIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + GameTools.GetIconNameByRewardType(RewardType.Diamond));
                lblRewardValue.text = "Reward:" + diamondValue;
                break;
            case RewardType.Gold:
                picIcon.sprite = ResourceManager.Load<Sprite>("Texture/UI_Icon_15");
                goldValue = NumericalFormula.GetBoxRewardGold(Singletons<PlayerInfo>.Instance.NowMapLevel);
                picRewardIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + GameTools.GetIconNameByRewardType(RewardType.Gold));
                // The multiplied amount is both shown and paid in OnClose: a base of 1000 becomes
                // 8000.
                goldValue *= 8;
                lblRewardValue.text = "Reward:" + GameTools.GoldToString(goldValue);
                break;
            case RewardType.Item:
                picIcon.sprite = ResourceManager.Load<Sprite>("Texture/UI_Icon_12");
                lblRewardValue.text = string.Empty;
                break;
        }
    }

    protected override void OnLanguageChagne(object value)
    {
    }
}
