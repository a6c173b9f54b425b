/*
 * A message box showing one prop: InitView finds the icon, name, description and count widgets and
 * the OK button by path, RegisterEvent and CancelEvent pair the OK listener, OnOpen fills the
 * widgets from the opening arguments, and OK plays the click sound and closes the MessageBoxView.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The booster just granted by the ad, with its new count.
/// </summary>
public class GetPropInfoView : MessageBoxBase
{
    private Image picIcon;
    private Text lblName;
    private Text lblDes;
    private Text lblNum;
    private Button btnOk;

    public GetPropInfoView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.GetPropInfoView;
        picIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picIcon");
        lblName = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblName");
        lblDes = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblDes");
        lblNum = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblNum");
        btnOk = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnOk");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnOk.onClick.AddListener(OnBtnOkClick);
    }

    protected override void CancelEvent()
    {
        base.CancelEvent();
        // RemoveAllListeners drops every OK listener, not only the one RegisterEvent added.
        btnOk.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// value[1] is the PropDataItem; PropView passes null when no prop of the drawn type exists,
    /// and then the box shows nothing new.
    /// </summary>
    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        // A value of another type here throws InvalidCastException; null passes the cast.
        PropDataItem propData = (PropDataItem)value[1];
        if (propData != null)
        {
            picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + propData.Data.Icon);
            lblName.text = LanguageManager.ToString(propData.Data.Name);
            lblDes.text = LanguageManager.ToString(propData.Data.Des);
            // The count is prefixed with x, so a Num of 3 shows x3.
            lblNum.text = "x" + propData.Num;
        }
    }

    private void OnBtnOkClick()
    {
        PlaySoundManager.PlayButtonSound();
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }

    /// <summary>
    /// Empty, so text set in OnOpen keeps its old language until the box opens again.
    /// </summary>
    protected override void OnLanguageChagne(object value)
    {
    }
}
