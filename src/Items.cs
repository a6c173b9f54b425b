/*
 * One item cell that shows icon, level and piece count for an ItemDataItem, styled differently for
 * locked and unlocked items. While enabled it listens for OnItemNumChange and OnItemUnlock and
 * redraws itself when the event carries its own item ID; clicking clears its new mark and raises
 * OnShowGroupItemInfo with its data.
 */
using UnityEngine;
using UnityEngine.UI;
public class Items : ItemBase 
{
	private Text lblLevel;
	private Text lblNum;
	private Image picIcon;
	private Button btnClick;
	private GameObject objLevelUp;
	private GameObject objNew;

	private ItemDataItem data;

	protected override void Init ()
	{
		base.Init ();
		lblLevel = GameTools.FindComponent<Text>(transform,"picLevelBg/lblLevel");
		lblNum = GameTools.FindComponent<Text>(transform, "lblLevelUpItemNum");
		picIcon = GameTools.FindComponent<Image>(transform, "picIconMask/picIcon");
		btnClick = GameTools.FindComponent<Button>(transform, "picBg");
		objLevelUp = transform.Find("GroupLevelUp").gameObject;
		objNew = transform.Find("GroupNew").gameObject;
		objLevelUp.SetActive(false);
	}
	protected override void OnRegisterEvent ()
	{
		base.OnRegisterEvent ();
		btnClick.onClick.AddListener(OnBtnClick);
	}
	protected override void OnCancelEvent ()
	{
		base.OnCancelEvent ();
		btnClick.onClick.RemoveListener(OnBtnClick);
	}
	/// <summary>
	/// Listeners exist only while the cell is active, so hidden cells miss these events until
	/// RefreshItem is called again.
	/// </summary>
	protected override void OnEnable ()
	{
		base.OnEnable ();
		EventDispatcher.Instance.AddListenerTrigger("OnItemNumChange", OnItemNumChange);
		EventDispatcher.Instance.AddListenerTrigger("OnItemUnlock", OnItemUnlock);
	}
	protected override void OnDisable ()
	{
		base.OnDisable ();
		EventDispatcher.Instance.RemoveListenerTrigger("OnItemNumChange", OnItemNumChange);
		EventDispatcher.Instance.RemoveListenerTrigger("OnItemUnlock", OnItemUnlock);
	}
	private void OnItemNumChange(object value)
	{
		// The event value is cast straight to int, so it must be an item ID boxed as int.
		int itemId = (int)value;
		if (Data.Data.ItemID == itemId)
		{
			RefreshItem(Data);
		}
	}
	private void OnItemUnlock(object value)
	{
		int itemId = (int)value;
		if (Data.Data.ItemID == itemId)
		{
			RefreshItem(Data);
		}
	}
	public ItemDataItem Data
	{
		get{return data;}
		set{data = value;}
	}
	public void RefreshItem(ItemDataItem data)
	{
		Data = data;
		picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon);
		// A fresh ColorBlock is filled in each branch and assigned at the end, replacing the
		// button's previous colours entirely.
		ColorBlock cb = new ColorBlock();
		if (data.IsUnlock)
		{
			var color = GameTools.HexToColor("5FB8C5FF");
            cb.normalColor = color;
            cb.highlightedColor = color;
            cb.pressedColor = color;
            cb.disabledColor = GameTools.HexToColor("C8C8C8FF");
            cb.colorMultiplier = 1;
            picIcon.color = Color.white;
            lblLevel.text = string.Format("Lv{0}", data.Level);
            // Shows owned pieces against the count DicLevelUpItem holds for this item ID, for
            // example 3/5.
            lblNum.text = string.Format("{0}/{1}",data.Num,data.DicLevelUpItem[data.Data.ItemID]);
			objLevelUp.SetActive(Data.IsLevelUp);
			objNew.SetActive(data.IsNew);
		}
		else
		{
			// Locked items load the _D sprite in place of the one set above and show fixed Lv0 and
			// 0/1 text.
			picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon + "_D");
			var color = GameTools.HexToColor("C8C8C8FF");
			cb.normalColor = color;
			cb.highlightedColor = color;
			cb.pressedColor = color;
			cb.disabledColor = color;
			cb.colorMultiplier = 1;
			picIcon.color = color;
			objLevelUp.SetActive(false);
			lblLevel.text = "Lv0";
			lblNum.text = "0/1";
			objNew.SetActive(false);
		}
		btnClick.colors = cb;
	}
	private void OnBtnClick()
	{
		PlaySoundManager.PlayButtonSound();

		// Only the IsNew update is guarded by the null check; the trigger is raised with Data
		// either way.
		if (Data != null && Data.IsNew)
		{
			Data.IsNew = false;
			objNew.SetActive(false);
		}
		EventDispatcher.Instance.InvokeTrigger("OnShowGroupItemInfo", Data);
	}
}
