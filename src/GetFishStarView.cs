using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A newly caught fish and the stars it brought. Claim adds the stars to FishDataModule.Stars,
/// removes the star cell and plays the star count animation on the main view.
/// </summary>
public class GetFishStarView : MessageBoxBase
{
    private Image picIcon;
    private Text lblName;
    private Text lblStarNum;
    private Button btnClaim;
    private GridItem gridItem;
    private FishDataItem fishData;

    public GetFishStarView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.FishStar;
        picIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picIcon");
        lblName = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblName");
        lblStarNum = GameTools.FindComponent<Text>(transform, "GameObject/Root/picStar/lblStarNum");
        btnClaim = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnClaim");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnClaim.onClick.AddListener(OnBtnClaimClick);
    }

    protected override void CancelEvent()
    {
        base.CancelEvent();
        btnClaim.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// value[1] is the FishDataItem and value[2] its star cell.
    /// </summary>
    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        fishData = (FishDataItem)value[1];
        gridItem = (GridItem)value[2];
        picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + fishData.Data.Icon);
        lblName.text = fishData.Data.Name;
        lblStarNum.text = "+" + fishData.Data.StarNum;
    }

    private void OnBtnClaimClick()
    {
        PlaySoundManager.PlayButtonSound();
        FishDataModule.Stars += fishData.Data.StarNum;
        fishData.SaveIsFishing();
        Singletons<ViewManager>.Instance.GetView<MainView>().RemoveGameBox(gridItem);
        gridItem = null;
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
        Singletons<ViewManager>.Instance.GetView<MainView>().ShowFishStar();
    }

    protected override void OnLanguageChagne(object value)
    {
    }
}
