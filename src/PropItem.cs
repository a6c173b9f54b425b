/*
 * Shows one prop with icon, name, description and count, plus one button whose label and action
 * depend on the prop type.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropItem : ItemBase
{
    private Button btnUse;
    private Image picIcon;
    private Text lblNum;
    private Text lblName;
    private Text lblDes;
    private Text lblBtnText;
    private GameObject objPrompt;
    private PropDataItem data;

    protected override void Init()
    {
        base.Init();
        btnUse = GameTools.FindComponent<Button>(transform, "btnUse");
        picIcon = GameTools.FindComponent<Image>(transform, "picIcon");
        lblName = GameTools.FindComponent<Text>(transform, "lblName");
        lblNum = GameTools.FindComponent<Text>(transform, "picredpoint/lblNum");
        lblDes = GameTools.FindComponent<Text>(transform, "lblDes");
        lblBtnText = GameTools.FindComponent<Text>(transform, "btnUse/lblText");
        objPrompt = transform.Find("picredpoint").gameObject;
    }

    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnUse.onClick.AddListener(OnBtnUseClick);
    }
    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();
        // Removes only the listener that OnRegisterEvent added.
        btnUse.onClick.RemoveListener(OnBtnUseClick);
    }
    public PropDataItem Data
    {
        get { return data; }
    }
    public void RefreshItem(PropDataItem data)
    {
        this.data = data;
        picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon);
        lblDes.text = LanguageManager.ToString(data.Data.Des);
        lblNum.text = data.Num.ToString();
        lblName.text = LanguageManager.ToString(data.Data.Name);
        // Video props hide the count badge and stay clickable with a Gimme label. Other props show
        // the count and enable USE only while Num is above zero.
        if (data.Type == PropItemType.Video)
        {
            objPrompt.SetActive(false);
            btnUse.interactable = true;
            lblBtnText.text = "Gimme";
        }
        else
        {
            objPrompt.SetActive(true);
            lblBtnText.text = "USE";
            btnUse.interactable = data.Num > 0;
        }
    }

    private void OnBtnUseClick()
    {
        // Video props request a reward ad instead of consuming a prop; other props call OnUseProp.
        if (data.Type == PropItemType.Video)
        {
            SDKManager.Instance.ShowRewardAd((int)VedioEvent.Skill);
        }
        else
            data.OnUseProp();
    }
}
