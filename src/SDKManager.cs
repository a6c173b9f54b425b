/*
 * Wraps the ObdetecSDK and ObdetecAdManager calls for interstitial, rewarded-video and banner ads,
 * plus analytics logging, behind one scene component reached through the static Instance. Awake
 * sets Instance and initializes the SDK, and Start preloads one rewarded and one interstitial ad.
 * Each show method reports the request with its readiness, and if no ad is ready it starts a load
 * and returns; otherwise it registers callbacks before showing. The callbacks hand results back to
 * the game: interstitial close goes to GameManager.InterstitialReward with the flag saved at show
 * time, and a granted reward is dispatched through EventDispatcher with the saved videoEvent.
 */
using QGame;
using Zalvenia.Library;
using System.Collections.Generic;
using UnityEngine;

public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no duplicate check, so the last SDKManager to wake replaces any
    /// earlier one.
    /// </summary>
    public static SDKManager Instance = null;
    /// <summary>
    /// Set true only on the path where a rewarded ad is actually shown, and cleared by either the
    /// reward callback or the close callback.
    /// </summary>
    public static bool isRewardVideo = false;
    //激励视频事件
    private int videoEvent;
    //标志
    private string trigger = string.Empty;

    /// <summary>
    /// Held from ShowInterstitialAd until OnInterstitialClose so the reward call knows which kind
    /// of show it was; a second show request before close overwrites it.
    /// </summary>
    private bool isShowInterstitialAdOpt;

    private void Awake()
    {
        // Awake runs before this object's Start, so the SDK is initialized and personalized-ad
        // consent is set before the first ad loads.
        Instance = this;
        ObdetecSDK.Init();
        ObdetecSDK.SetPersonalizedAdAgree(true);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Preloads both ad kinds once; later loads come from close callbacks and from show
        // attempts that found nothing ready.
        LoadRewardAd();
        LoadInterstitialAd();
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region interstitial.插屏广告
    /// <summary>
    /// 是否插屏广告OK
    /// </summary>
    bool IsInterstitialAdReady()
    {
        return ObdetecAdManager.IsInterstitialAdReady();
    }

    /// <summary>
    /// 加载插屏广告
    /// </summary>
    public void LoadInterstitialAd()
    {
        ObdetecAdManager.LoadInterstitialAd();
    }

    /// <summary>
    /// 展示插屏广告
    /// </summary>
    /// <param name="isOpt">true:女神领金币，false：判定概率</param>
    public void ShowInterstitialAd(bool isOpt)
    {
        // Stored before the readiness check, so even an attempt that shows nothing replaces the
        // previous flag.
        isShowInterstitialAdOpt = isOpt;
        // The request event is logged to all three channels whether or not an ad is ready.
        LogByFlurry(ZALBEDORPoint.Show_interstitial_request);
        LogByBranch(ZALBEDORPoint.Show_interstitial_request);
        LogClickZALBEDOR(ZALBEDORPoint.Show_interstitial_request);
        bool isLoad = IsInterstitialAdReady();
        ObdetecSDK.OnInterstitialRequest(string.Empty, isLoad);//广告触发
        // With nothing ready a load is started and no callbacks are registered, so
        // GameManager.InterstitialReward is not called for this attempt.
        if (isLoad == false)
        {
            LoadInterstitialAd();
            return;
        }
        // Listeners are registered on every show, before ShowInterstitialAd, so the show, click
        // and close events reach these handlers.
        ObdetecAdManager.SetShowInterstitialAdListener(OnInterstitialShow, OnInterstitialClick, OnInterstitialClose);
        ObdetecAdManager.ShowInterstitialAd(string.Empty);//插屏广告展示
    }

    /// <summary>
    /// 插屏广告展示回调
    /// </summary>
    private void OnInterstitialShow()
    {
        LogClickZALBEDOR(ZALBEDORPoint.Show_interstitial);
        LogByBranch(ZALBEDORPoint.Show_interstitial);
        LogByFlurry(ZALBEDORPoint.Show_interstitial);
        ObdetecSDK.OnInterstitialOpen(string.Empty);//广告展示
    }

    /// <summary>
    ///插屏广告点击回调
    /// </summary>
    private void OnInterstitialClick()
    {

    }

    /// <summary>
    /// 插屏广告关闭回调
    /// </summary>
    private void OnInterstitialClose()
    {
        // Passes the flag saved by ShowInterstitialAd, then preloads the next interstitial.
        GameManager.instance.InterstitialReward(isShowInterstitialAdOpt);
        LoadInterstitialAd();
    }
    #endregion

    #region reward.激励视频广告
    /// <summary>
    /// 是否激励视频广告OK
    /// </summary>
    bool IsRewardAdReady()
    {
        return ObdetecAdManager.IsRewardAdReady();
    }

    /// <summary>
    /// 加载激励视频广告
    /// </summary>
    public void LoadRewardAd()
    {
        ObdetecAdManager.LoadRewardAd();
    }

    /// <summary>
    /// 展示视屏广告
    /// </summary>
    public void ShowRewardAd(int videoEvent)
    {
        // Stored first because GamePoint reads the field, not a parameter.
        this.videoEvent = videoEvent;
        // GamePoint logs the click event as a side effect and returns the name reused as the
        // trigger for the request, open and show calls.
        trigger = GamePoint();
        bool isLoad = IsRewardAdReady();
        ObdetecSDK.OnRewardRequest(trigger, isLoad);//广告触发
        if (isLoad == false)
        {
            // Not ready: the player gets a tip, a load is started, no reward is dispatched and
            // isRewardVideo is left unchanged.
            TipsView.ShowTips("No more viedo, try later please");
            LoadRewardAd();
            return;
        }
        isRewardVideo = true;
        ObdetecAdManager.SetShowRewardAdListener(OnAdShow, OnAdClick, OnRewardClose, OnAdReward);
        ObdetecAdManager.ShowRewardAd(trigger);
    }

    /// <summary>
    /// 激励视频广告展示回调
    /// </summary>
    private void OnAdShow()
    {
        // Uses the trigger saved by ShowRewardAd, so open and request events share one name.
        ObdetecSDK.OnRewardOpen(trigger);//视频展示
    }

    private void OnAdClick()
    {

    }

    private void OnAdReward()
    {
        isRewardVideo = false;
        // Sends "OnViewVideoCallBack" with the event id saved at show time and
        // VideoCallBack.Reward, then zeroes videoEvent so any repeated reward callback carries 0.
        EventDispatcher.Instance.InvokeTrigger("OnViewVideoCallBack", videoEvent, VideoCallBack.Reward);
        videoEvent = 0;
    }

    private void OnRewardClose()
    {
        // Also clears the flag here, covering an ad closed without a reward; no reward is
        // dispatched on close.
        isRewardVideo = false;
        //预加载下一个广告
        LoadRewardAd();
    }

    /// <summary>
    /// 当前位置
    /// </summary>
    string GamePoint()
    {
        string gamePoint = string.Empty;
        // Each case logs one name to LogClickZALBEDOR, LogByFlurry and LogByBranch and returns it;
        // for example VedioEvent.Gem logs and returns ZALBEDORPoint.DiamondBoxClickADCount.
        // OfflineCheck and OfflineInterstitialCheck share AD_CrewlvlupClickCount, and DailyStage
        // and DailyStageExtra share TurntableClickADCount.
        switch (videoEvent)
        {
            case (int)VedioEvent.OfflineCheck://离线金币领取2倍
                LogClickZALBEDOR(ZALBEDORPoint.AD_CrewlvlupClickCount);
                LogByFlurry(ZALBEDORPoint.AD_CrewlvlupClickCount);
                LogByBranch(ZALBEDORPoint.AD_CrewlvlupClickCount);
                gamePoint = ZALBEDORPoint.AD_CrewlvlupClickCount;
                break;
            case (int)VedioEvent.OfflineInterstitialCheck:
                LogClickZALBEDOR(ZALBEDORPoint.AD_CrewlvlupClickCount);
                LogByFlurry(ZALBEDORPoint.AD_CrewlvlupClickCount);
                LogByBranch(ZALBEDORPoint.AD_CrewlvlupClickCount);
                gamePoint = ZALBEDORPoint.AD_CrewlvlupClickCount;
                break;
            case (int)VedioEvent.Gem:
                LogClickZALBEDOR(ZALBEDORPoint.DiamondBoxClickADCount);
                LogByFlurry(ZALBEDORPoint.DiamondBoxClickADCount);
                LogByBranch(ZALBEDORPoint.DiamondBoxClickADCount);
                gamePoint = ZALBEDORPoint.DiamondBoxClickADCount;
                break;
            case (int)VedioEvent.Coin:
                LogClickZALBEDOR(ZALBEDORPoint.GoldBoxClickADCount);
                LogByFlurry(ZALBEDORPoint.GoldBoxClickADCount);
                LogByBranch(ZALBEDORPoint.GoldBoxClickADCount);
                gamePoint = ZALBEDORPoint.GoldBoxClickADCount;
                break;
            case (int)VedioEvent.Luck:
                LogClickZALBEDOR(ZALBEDORPoint.AD_OfflineClickCount);
                LogByFlurry(ZALBEDORPoint.AD_OfflineClickCount);
                LogByBranch(ZALBEDORPoint.AD_OfflineClickCount);
                gamePoint = ZALBEDORPoint.AD_OfflineClickCount;
                break;
            case (int)VedioEvent.DailyStage:
                LogClickZALBEDOR(ZALBEDORPoint.TurntableClickADCount);
                LogByFlurry(ZALBEDORPoint.TurntableClickADCount);
                LogByBranch(ZALBEDORPoint.TurntableClickADCount);
                gamePoint = ZALBEDORPoint.TurntableClickADCount;
                break;
            case (int)VedioEvent.DailyStageExtra:
                LogClickZALBEDOR(ZALBEDORPoint.TurntableClickADCount);
                LogByFlurry(ZALBEDORPoint.TurntableClickADCount); 
                LogByBranch(ZALBEDORPoint.TurntableClickADCount);
                gamePoint = ZALBEDORPoint.TurntableClickADCount;
                break;
            case (int)VedioEvent.Seagull:
                LogClickZALBEDOR(ZALBEDORPoint.AD_seagullClickCount);
                LogByFlurry(ZALBEDORPoint.AD_seagullClickCount);
                LogByBranch(ZALBEDORPoint.AD_seagullClickCount);
                gamePoint = ZALBEDORPoint.AD_seagullClickCount;
                break;
            case (int)VedioEvent.Gift:
                LogClickZALBEDOR(ZALBEDORPoint.AD_ItemBoxClickCount);
                LogByFlurry(ZALBEDORPoint.AD_ItemBoxClickCount);
                LogByBranch(ZALBEDORPoint.AD_ItemBoxClickCount);
                gamePoint = ZALBEDORPoint.AD_ItemBoxClickCount;
                break;
            case (int)VedioEvent.Boss:
                LogClickZALBEDOR(ZALBEDORPoint.AD_BOSSfishClickCount);
                LogByFlurry(ZALBEDORPoint.AD_BOSSfishClickCount);
                LogByBranch(ZALBEDORPoint.AD_BOSSfishClickCount);
                gamePoint = ZALBEDORPoint.AD_BOSSfishClickCount;
                break;
            case (int)VedioEvent.BossSkip:
                LogClickZALBEDOR(ZALBEDORPoint.AD_SkipClickCount);
                LogByFlurry(ZALBEDORPoint.AD_SkipClickCount);
                LogByBranch(ZALBEDORPoint.AD_SkipClickCount);
                gamePoint = ZALBEDORPoint.AD_SkipClickCount;
                break;
            // Skill uses a string literal instead of a ZALBEDORPoint field.
            case (int)VedioEvent.Skill:
                LogClickZALBEDOR("AD_itemskillCount");
                LogByFlurry("AD_itemskillCount");
                LogByBranch("AD_itemskillCount");
                gamePoint = "AD_itemskillCount";
                break;
        }
        // There is no default case, so an unmatched event logs nothing and returns an empty
        // trigger.
        return gamePoint;
    }
    #endregion

    #region banner.横幅广告
    bool IsBannerAdRready()
    {
        return ObdetecAdManager.IsBannerAdReady();
    }

    /// <summary>
    /// 加载banner
    /// </summary>
    public void LoadBannerAd()
    {
        // If a banner is already ready it is shown at once without loading; otherwise load
        // listeners are set and the success callback shows it.
        bool isLoad = IsBannerAdRready();
        ObdetecSDK.OnBannerRequest(string.Empty, isLoad);//广告触发
        if (isLoad == true)
        {
            ShowBannerAD();
            return;
        }
        ObdetecAdManager.SetLoadBannerAdListener(OnLoadBannerSuccessCallBack, OnLoadBannerFailCallBack);
        ObdetecAdManager.LoadBannerAd();
    }

    /// <summary>
    /// 展示banner广告
    /// </summary>
    void ShowBannerAD()
    {
        ObdetecAdManager.SetShowBannerAdListener(OnShowBannerCallBack, OnClickBannerCallBack);
        // Banners are always placed at the bottom with an empty placement name.
        ObdetecAdManager.ShowBannerAd(BannerAdPosition.BOTTOM, string.Empty);
    }

    /// <summary>
    /// 隐藏banner广告
    /// </summary>
    public void OnHideBannerAd()
    {
        // Only hides the banner; a later LoadBannerAd decides again between showing a ready banner
        // and loading a new one.
        ObdetecAdManager.HideBannerAd();
    }

    private void OnLoadBannerSuccessCallBack()
    {
        ShowBannerAD();
    }

    /// <summary>
    /// Empty, so a failed banner load is neither retried nor reported.
    /// </summary>
    private void OnLoadBannerFailCallBack(string info)
    {
    }

    private void OnShowBannerCallBack()
    {

    }

    private void OnClickBannerCallBack()
    {

    }
    #endregion

    #region newlog.日志统计
    /// <summary>
    /// Flurry 事件统计。
    /// </summary>
    public static void LogByFlurry(string eventName)
    {
        ObdetecSDK.LogByFlurry(eventName);
    }

    /// <summary>
    ///  Flurry值统计。
    /// </summary>
    public static void LogByFlurry(string eventName, string mEventValue)
    {
        // Builds a one-entry dictionary keyed by the event name itself, so ("Level", "5") sends
        // event "Level" with {Level: "5"}.
        var listKeyValue = new Dictionary<string, string>();
        listKeyValue.Add(eventName, mEventValue);
        ObdetecSDK.LogByFlurry(eventName, listKeyValue);
    }


    /// <summary>
    /// Branch 事件统计。
    /// </summary>
    public static void LogByBranch(string eventName)
    {
        ObdetecSDK.LogByBranch(eventName);
    }

    /// <summary>
    /// Branch 值统计
    /// </summary>
    public static void LogByBranch(string eventName, string mEventValue)
    {
        // Same shape as the two-argument LogByFlurry: the event name is also the only key.
        var listKeyValue = new Dictionary<string, string>();
        listKeyValue.Add(eventName, mEventValue);
        ObdetecSDK.LogByBranch(eventName, listKeyValue);
    }


    /// <summary>
    /// XAL日志统计
    /// </summary>
    public static void LogClickZALBEDOR(string eventName)
    {
        // Forwards directly to ObdetecSDK.LogClick; GamePoint and the interstitial handlers call
        // this alongside the LogByFlurry and LogByBranch calls.
        ObdetecSDK.LogClick(eventName);
    }

    /// <summary>
    /// 自定义日志统计
    /// </summary>
    public static void LogQuest(int questIndex, QuestStatus questStatus, string questName)
    {
        // Maps the status to the begin, completed or failed call, always as QuestType.MAIN with an
        // empty string and two zeros; any other status logs nothing.
        switch (questStatus)
        {
            case QuestStatus.START:
                ObdetecSDK.LogQuestBegin(questIndex, QuestType.MAIN, "", questName, 0, 0);
                break;
            case QuestStatus.FINISH:
                ObdetecSDK.LogQuestCompleted(questIndex, QuestType.MAIN, "", questName, 0, 0);
                break;
            case QuestStatus.Failed:
                ObdetecSDK.LogQuestFailed(questIndex, QuestType.MAIN, "", questName, 0, 0);
                break;
        }
    }
    #endregion
}
