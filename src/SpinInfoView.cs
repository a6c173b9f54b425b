/*
 * A message box showing the earnings multiplier's factor and how long it still runs, and routing a
 * rewarded ad to the turntable. OnOpen subscribes to GameKeys.OnEarningTimeChange and fills the
 * countdown at once; OnClose unsubscribes. DoReward closes the box, opens the turntable through
 * MainView and calls the turntable's own DoReward.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinInfoView : MessageBoxBase
{
    private Text lblTime;
    private Text lblRewardValue;
    private Button btnVideo;
    private GridItem item;

    public SpinInfoView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.SpinInfo;
        lblTime = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblTime");
        lblRewardValue = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblRewardValue");
        btnVideo = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnVideo");
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        // value must hold at least two entries, and the second must be a GridItem.
        item = (GridItem)value[1];
        EventDispatcher.Instance.AddListenerTrigger(GameKeys.OnEarningTimeChange, OnEarningTimeChange);
        // Called directly with null so the countdown shows before the first event arrives.
        OnEarningTimeChange(null);
        lblRewardValue.text = "X" + Singletons<PlayerInfo>.Instance.EarningsMultiple.ToString();
    }

    private void OnEarningTimeChange(object value)
    {
        string h, s;
        string m = string.Empty;
        // TimeToString splits EarningsMultipleTime into hour, minute and second strings.
        GameTools.TimeToString(out h, out m, out s, Singletons<PlayerInfo>.Instance.EarningsMultipleTime);
        
        lblTime.text = string.Format("Ends in {0} {1} {2}", h, m, s);
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnVideo.onClick.AddListener(OnBtnVideoClick);
    }

    protected override void CancelEvent()
    {
        base.CancelEvent();
    }

    private void OnBtnVideoClick()
    {
        PlaySoundManager.PlayButtonSound();
        SDKManager.Instance.ShowRewardAd((int)VedioEvent.DailyStage);
    }

    public void DoReward()
    {
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
        Singletons<ViewManager>.Instance.GetView<MainView>().OpenTurntableView();
        // The turntable must exist once OpenTurntableView returns, since its DoReward is called
        // right away.
        Singletons<ViewManager>.Instance.GetView<MainView>().turntableView.DoReward();
    }

    public override void OnClose()
    {
        // Removed before base.OnClose, so the handler stops updating lblTime once closing begins.
        EventDispatcher.Instance.RemoveListenerTrigger(GameKeys.OnEarningTimeChange, OnEarningTimeChange);
        base.OnClose();
    }

    protected override void OnLanguageChagne(object value)
    {
    }
}
