/*
 * Shows one turntable reward slot's icon and name, and keeps the TurntableData it was given,
 * readable and replaceable through Data.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurntableRewardItem : ItemBase
{
    public float stopAngleMin;
    public float stopAngleMax;
    private Image picIcon;
    private Text lblName;
    private TurntableData data;
    protected override void Init()
    {
        base.Init();
        picIcon = GameTools.FindComponent<Image>(transform, "picItemIcon");
        lblName = GameTools.FindComponent<Text>(transform, "lblItemNum");
    }

    public TurntableData Data
    {
        get { return data; }
        set { data = value; }
    }
    /// <summary>
    /// Setting Data alone does not redraw; only this method updates the icon and name.
    /// </summary>
    public void RefreshItem(TurntableData data)
    {
        Data = data;
        picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon);
        lblName.text = data.Data.Name;
    }
}
