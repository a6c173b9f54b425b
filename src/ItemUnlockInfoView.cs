using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An item box from the box bar. It shows the countdown, which the ad shortens; once it has run
/// out, opening reveals the items and removes the box.
/// </summary>
public class ItemUnlockInfoView : MessageBoxBase
{
    private Text lblTime;
    private Button btnVideo;
    private Button btnClaim;
    private GridItem gridItem;

    public ItemUnlockInfoView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.ItemUnLock;
        lblTime = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblTime");
        btnVideo = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnVideo");
        btnClaim = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnClaim");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnVideo.onClick.AddListener(OnBtnVideoClick);
        btnClaim.onClick.AddListener(OnBtnClaimClick);
    }

    protected override void CancelEvent()
    {
        base.CancelEvent();
        btnVideo.onClick.RemoveAllListeners();
        btnClaim.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// value[2] is the box's GridItem, which hid itself before opening, and value[3] its remaining
    /// seconds.
    /// </summary>
    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        gridItem = (GridItem)value[2];
        // Added on every open and removed in OnClose; the two must stay paired.
        EventDispatcher.Instance.AddListenerTrigger("GameBoxItemOpenTime", OnGameBoxItemOpenTime);
        RefreshTime((int)value[3]);
    }

    /// <summary>
    /// The payload is {GetHashCode of the cell, remaining seconds}; other cells are ignored.
    /// </summary>
    private void OnGameBoxItemOpenTime(object value)
    {
        object[] obj = (object[])value;
        if ((int)obj[0] == gridItem.GetHashCode())
        {
            RefreshTime((int)obj[1]);
        }
    }

    private void RefreshTime(int openTime)
    {
        bool isOpen = openTime <= 0;
        btnVideo.gameObject.SetActive(!isOpen);
        btnClaim.gameObject.SetActive(isOpen);
        if (isOpen)
        {
            lblTime.text = string.Empty;
        }
        else
        {
            string h, m, s;
            lblTime.text = GameTools.TimeToString(out h, out m, out s, openTime);
        }
    }

    /// <summary>
    /// A box that was not opened shows its cell again.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        EventDispatcher.Instance.RemoveListenerTrigger("GameBoxItemOpenTime", OnGameBoxItemOpenTime);
        if (gridItem != null)
        {
            gridItem.gameObject.SetActive(true);
            gridItem = null;
        }
    }

    private void OnBtnVideoClick()
    {
        PlaySoundManager.PlayButtonSound();
        SDKManager.Instance.ShowRewardAd((int)VedioEvent.Gift);
    }

    /// <summary>
    /// Ad reward: the cell skips 300 seconds of its countdown and reports the new time.
    /// </summary>
    public void DoReward()
    {
        gridItem.DoReward();
    }

    private void OnBtnClaimClick()
    {
        PlaySoundManager.PlayButtonSound();
        SDKManager.LogClickZALBEDOR(ZALBEDORPoint.ItemBoxGetCount);
        SDKManager.LogByFlurry(ZALBEDORPoint.ItemBoxGetCount);
        SDKManager.LogByBranch(ZALBEDORPoint.ItemBoxGetCount);

        Singletons<ViewManager>.Instance.GetView<MainView>().RemoveGameBox(gridItem);
        gridItem = null;
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
        Singletons<ViewManager>.Instance.OpenView<OpenItemBoxView>(NumericalFormula.GetBoxItem());
    }

    protected override void OnLanguageChagne(object value)
    {
    }
}
