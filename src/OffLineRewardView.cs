/*
 * Shows the offline-earnings popup. OnOpen computes the gold from the player's map level, ship
 * level and GameTools.GetOffLineTime, stores it in rewardGold, and shows that amount, a five-times
 * figure, and the hours away against the cap. The close button pays the base amount and the public
 * DoReward pays five times it, and both then close the view. The video button only requests an ad,
 * so OnOpen must have run before either payout reads rewardGold.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffLineRewardView : ViewBase
{
    private Text lblTitle;
    private Text lblDes;
    private Text lblRewardValue;
    private Button btnVideo;
    private Button btnMaxTime;
    private Text lblTime;
    private Button btnClose;
    private Text lblRewardValueX5;
    private double rewardGold;

    public OffLineRewardView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        lblTitle = GameTools.FindComponent<Text>(transform, "lblTitle");
        lblDes = GameTools.FindComponent<Text>(transform, "lblDes");
        lblRewardValue = GameTools.FindComponent<Text>(transform, "lblRewardValue");
        lblTime = GameTools.FindComponent<Text>(transform, "lblTime");
        btnVideo = GameTools.FindComponent<Button>(transform, "Image/btnVideo");
        btnMaxTime = GameTools.FindComponent<Button>(transform, "btnMaxTime");
        btnClose = GameTools.FindComponent<Button>(transform, "btnClose");
        lblRewardValueX5 = GameTools.FindComponent<Text>(transform, "Image/btnVideo/lblRewardValueX3");
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnVideo.onClick.AddListener(OnBtnVideoClick);
        btnMaxTime.onClick.AddListener(OnBtnMaxTimeClick);
        btnClose.onClick.AddListener(OnBtnCloseClick);
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        // value[0] must be a boxed long holding seconds; unboxing a boxed int as long throws
        // InvalidCastException.
        long time_value = (long)value[0];
        // Converts seconds to hours for display: 5400 gives 1.5, shown as "1.5". MaxOffLineTime is
        // converted the same way, so 7200 shows "2.0".
        float time_h = time_value / 60f / 60f;
        float max_time_h = Singletons<PlayerInfo>.Instance.MaxOffLineTime / 60f / 60f;
        // The amount comes from GameTools.GetOffLineTime rather than time_value, so the shown
        // hours and the gold come from separate calls.
        rewardGold = NumericalFormula.GetOffLineGold(Singletons<PlayerInfo>.Instance.NowMapLevel, Singletons<PlayerInfo>.Instance.NowShipLevel, GameTools.GetOffLineTime());
        lblRewardValue.text = GameTools.GoldToString(rewardGold);
        lblTime.text = string.Format("You were away for over <color=#FF0000>{0}h/{1}h</color>", time_h.ToString("0.0"), max_time_h.ToString("0.0"));
        lblRewardValueX5.text = GameTools.GoldToString(rewardGold * 5);
    }

    private void OnBtnVideoClick()
    {
        PlaySoundManager.PlayButtonSound();
        // This only requests the ad; crediting happens in DoReward, not here.
        SDKManager.Instance.ShowRewardAd((int)VedioEvent.Luck);
    }

    private void OnBtnMaxTimeClick()
    {
        PlaySoundManager.PlayButtonSound();
        var crews = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData;
        // Needs at least two children under groupCrew and at least one entry in crews, or GetChild
        // and the index throw.
        var grid = Singletons<ViewManager>.Instance.GetView<MainView>().groupCrew.transform.GetChild(1).GetComponent<GridItem>();
        Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(MessageBoxViewType.CrewInfo, crews[0], grid);
    }

    private void OnBtnCloseClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Adds the base amount; DoReward adds five times rewardGold instead.
        Singletons<PlayerInfo>.Instance.Gold += rewardGold;
        OnClose();
    }

    public void DoReward()
    {
        Singletons<PlayerInfo>.Instance.Gold += rewardGold * 5;
        OnClose();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnLanguageChange(object value)
    {
    }
}
