/*
 * Detail panel for one item: RefreshInfo fills name, icon, level, level-up cost and equip state
 * from an ItemDataItem and shows the panel, and the three buttons then act on that same item.
 * Level-up and equip clicks change the item data and the player's diamonds, then either redraw
 * through RefreshInfo or close the panel. Closing plays a reverse tween, hides the panel after a
 * fixed delay and notifies UpGradesView. RefreshInfo must run before any click, since the handlers
 * read Data and the cached levelUpCount it sets.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class GroupItemInfo : MonoBehaviour
{
	private ItemDataItem data;					//item数据
	private Text lblName;						//item名字
	private Image picIcon;						//item图标
	private Text lblDes;						//item描述
	private Text lblLevel;						//item等级
	private Slider sldLevel;					//item等级进度条
	private Button btnLevelUp;					//item升级按钮
	private Button btnEquip;					//Item装备按钮
	private Text lblLevelUp;					//升级按钮上的文字
	private GameObject objLevelUp;				//可以升级对象
	private GameObject objUnLevelUp;			//不可升级对象
	private Text lblNum;						//升级所需道具数量文字
	private Text lblEquip;						//装备按钮上的文字
	private Button btnClose;					//关闭按钮
	private GameObject GroupLevelUp;			//升级提示对象

	/// <summary>
	/// Copied from Data.DicLevelUpItem by RefreshInfo for unlocked items; OnBtnLevelUpClick checks
	/// and subtracts this cached value rather than looking it up again.
	/// </summary>
	private int levelUpCount;					//当前升级所需道具数量

	private int maxItemLevel;					//Item最大可升级等级

	public ItemDataItem Data
	{
		get { return data; }
		set
		{
			data = value;
		}
	}

	/// <summary>
	/// Every child is found by a fixed path under GroupItemInfo, so the prefab hierarchy must match
	/// these paths; button listeners are added here once, not on each refresh.
	/// </summary>
	private void Awake()
	{
		lblName = GameTools.FindComponent<Text>(transform,"GroupItemInfo/lblName");
		picIcon = GameTools.FindComponent<Image>(transform,"GroupItemInfo/picItemBg/picItemMask/picItemIcon");
		lblDes = GameTools.FindComponent<Text>(transform,"GroupItemInfo/lblDes");
		lblLevel = GameTools.FindComponent<Text>(transform, "GroupItemInfo/picLevelBg/lblLevel");
		sldLevel = GameTools.FindComponent<Slider>(transform,"GroupItemInfo/Slider");
		btnLevelUp = GameTools.FindComponent<Button>(transform,"GroupItemInfo/btnLevelUp");
		btnEquip = GameTools.FindComponent<Button>(transform, "GroupItemInfo/btnEquip");
		lblLevelUp = GameTools.FindComponent<Text>(transform, "GroupItemInfo/btnLevelUp/lblLevelUp");
		objLevelUp = transform.Find("GroupItemInfo/btnLevelUp/LevelUp").gameObject;
		objUnLevelUp = transform.Find("GroupItemInfo/btnLevelUp/UnLevelUp").gameObject;
		lblNum = GameTools.FindComponent<Text>(transform, "GroupItemInfo/btnLevelUp/LevelUp/lblNum");
		lblEquip = GameTools.FindComponent<Text>(transform, "GroupItemInfo/btnEquip/lblEquip");
		btnClose = GameTools.FindComponent<Button>(transform,"GroupItemInfo/btnClose");
		GroupLevelUp = transform.Find("GroupItemInfo/GroupLevelUp").gameObject;
		Register();
	}
	private void Register()
	{
		btnClose.onClick.AddListener(OnBtnCloseClick);
		btnEquip.onClick.AddListener(OnBtnEquipClick);
		btnLevelUp.onClick.AddListener(OnBtnLevelUpClick);
	}
	//更新Item信息
	public void RefreshInfo(ItemDataItem data)
	{
		Data = data;
        this.gameObject.SetActive(true);
		lblName.text = LanguageManager.ToString (data.Data.Name);
		lblDes.text = data.GetDes;
		picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon);
		if (data.IsUnlock)
		{
			lblLevel.text = string.Format("L{0}", data.Level);
			levelUpCount = Data.DicLevelUpItem[Data.Data.ItemID]; 
			maxItemLevel = Singletons<DataModuleManger>.Instance.GetDataModule<LevelUpDataModule>().GetDataMaxLevel(data.Data.ItemID, LevelUpType.Item);
			// Level is cast to float before dividing so the slider gets a fraction: level 3 of max
			// 10 gives 0.3, where integer division would give 0.
			sldLevel.value = (float)data.Level/maxItemLevel;
			GroupLevelUp.SetActive(data.Num >= levelUpCount);
			if (data.Num >= levelUpCount)
			{
				// Enough pieces only makes the button eligible; it is interactable only if the
				// player's diamonds also cover LevelUpSpend.
				btnLevelUp.interactable = Singletons<PlayerInfo>.Instance.Diamond >= data.LevelUpSpend;
				lblLevelUp.text = "LEVEL UP!";
				lblNum.text = data.LevelUpSpend.ToString();
			}
			else
			{
				btnLevelUp.interactable = false;
				// Shows the shortfall: with Num 3 and levelUpCount 5, the XXX placeholder becomes
				// 2.
				lblLevelUp.text = LanguageManager.ToString(1087).Replace("XXX",(levelUpCount - data.Num).ToString());
			}
			objUnLevelUp.gameObject.SetActive(data.Num < levelUpCount);
			objLevelUp.gameObject.SetActive(data.Num >= levelUpCount);
            if (data.IsEquip)
            {
				btnEquip.interactable = true;
				lblEquip.text = LanguageManager.ToString(1089);
				var color = new Color(0.2f,0.2f,0.2f,1);
				btnEquip.colors = new ColorBlock{normalColor = color,highlightedColor = color,pressedColor = color,colorMultiplier = 1,disabledColor = new Color(0.78431374f,0.78431374f,0.78431374f,0.5019608f)};
            }
            else
            {
				lblEquip.text = LanguageManager.ToString(1090);
				// Equipping is allowed only while ItemDataModule.GetDataList(true) has fewer than
				// four entries; OnBtnEquipClick checks the same limit again.
				btnEquip.interactable = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetDataList(true).Count < 4;
				if (btnEquip.interactable)
				{
					btnEquip.colors = new ColorBlock {normalColor = new Color(0.3764706f,0.7215686f,0.7686275f,1), highlightedColor = new Color(0.3764706f,0.7215686f,0.7686275f,1), pressedColor = new Color(0.3764706f,0.7215686f,0.7686275f,1), disabledColor = new Color(0.78431374f,0.78431374f,0.78431374f,0.5019608f), colorMultiplier = 1};
				}
            }
		}
		else
		{
			// Locked items swap in the sprite with the _D suffix, put 1 into the XXX placeholder
			// and disable both buttons.
			picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon + "_D");
			GroupLevelUp.SetActive(false);
			sldLevel.value = 0;
			lblLevel.text = "L0";
			objUnLevelUp.gameObject.SetActive(true);
			objLevelUp.gameObject.SetActive(false);
			btnLevelUp.interactable = false;
			btnEquip.interactable = false;
			lblLevelUp.text = LanguageManager.ToString(1087).Replace("XXX","1");
		}
	}
	private void OnBtnCloseClick()
	{
		OnClose();
	}
	private void OnClose()
	{
		// The reverse tween and the 0.3 second wait in YieldClose run together, so the panel is
		// hidden and UpGradesView notified only after the delay.
		GameTools.PlayReverseTweenElement(null, transform, TweentriggerType._onOpen, 0);
		StartCoroutine(YieldClose());
	}
	private IEnumerator YieldClose()
	{
		yield return new WaitForSeconds(0.3f);
		gameObject.SetActive(false);
		Singletons<ViewManager>.Instance.GetView<UpGradesView>().OnCloseGroupItemInfo();
	}
	private void OnBtnEquipClick()
	{
		PlaySoundManager.Instance.PlayAudio("item");
		// Toggles equip state; whether or not it changed, the panel closes afterwards.
		if (Data.IsEquip)
		{
			Data.IsEquip = false;
		}
		else
		{
			if (Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetDataList(true).Count < 4)
			{
				Data.IsEquip = true;
				SDKManager.LogQuest(Data.Data.ItemID,QuestStatus.START,ZALBEDORPoint.EquipItemCount);
				SDKManager.LogByFlurry(ZALBEDORPoint.EquipItemCount,Data.Data.ItemID.ToString());
				SDKManager.LogByBranch(ZALBEDORPoint.EquipItemCount,Data.Data.ItemID.ToString());
			}
		}
		OnClose();
	}
	private void OnBtnLevelUpClick()
	{
		// Repeats the checks RefreshInfo used for interactable, so a click cannot spend diamonds
		// or pieces the player lacks.
		if (Data.Num >= levelUpCount)
		{
			if (Singletons<PlayerInfo>.Instance.Diamond >= data.LevelUpSpend)
			{
				PlaySoundManager.Instance.PlayAudio("ship_lvlup");
				// Order matters: diamonds are spent and OnItemLevelUp runs before Num is reduced
				// by the levelUpCount cached for the old level; RefreshInfo then re-reads the
				// requirement and redraws.
				Singletons<PlayerInfo>.Instance.Diamond -= data.LevelUpSpend;
				Data.OnItemLevelUp();
				Data.Num -= levelUpCount;
				RefreshInfo(Data);
	
				SDKManager.LogQuest(Data.Data.ItemID,QuestStatus.START,ZALBEDORPoint.ItemLevelUpCount);
				SDKManager.LogByFlurry(ZALBEDORPoint.ItemLevelUpCount,Data.Data.ItemID.ToString());
		        SDKManager.LogByBranch(ZALBEDORPoint.ItemLevelUpCount,Data.Data.ItemID.ToString());
			}
		}
	}
}
