/*
 * Shows an opened-box item's icon and plays its selected tween on each RefereshItem call; the
 * returned tween element is discarded, so none is kept between calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenBoxItemIcon : ItemBase
{
    private Image picIcon;

    protected override void Init()
    {
        base.Init();
        picIcon = GameTools.FindComponent<Image>(transform, "picIconBg/picIconMask/picIcon");
    }

    public void RefereshItem(ItemDataItem data)
    {
        picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon);
        TweenElement tweenElent = null;
        tweenElent = GameTools.PlayTweenElement(tweenElent, transform, TweentriggerType._selected);
    }
}
