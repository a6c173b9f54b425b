/*
 * One row of the language list that shows a language name and flag and marks itself selected when
 * it matches LanguageManager.NowLanguage; choosing an unselected row switches the language and
 * reloads the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageItem : ItemBase
{
	private Text lblLanguage;			//列表item上的语言展示文字
	private Image picFlag;				
	private Button btnSelect;			//点击筛选语言
	private Image picSelect;
	private bool isSelect;				//是否被选中
	private LanguageConfigDataItem item;
	protected override void Init ()
	{
		base.Init ();
		lblLanguage = GameTools.FindComponent<Text>(transform, "btnSelect/lblLanguage");
		picFlag = GameTools.FindComponent<Image>(transform, "picFlag");
		btnSelect = GameTools.FindComponent<Button>(transform, "btnSelect");
		picSelect = GameTools.FindComponent<Image>(transform, "picSelect");
	}
	protected override void OnRegisterEvent ()
	{
		base.OnRegisterEvent ();
		btnSelect.onClick.AddListener(OnBtnSelectClick);
	}
	protected override void OnCancelEvent ()
	{
		base.OnCancelEvent ();
		btnSelect.onClick.RemoveAllListeners();
	}
	public bool IsSelect 
	{
		get
		{
			return isSelect;
		}
		set
		{
			isSelect = value;
			picSelect.gameObject.SetActive(isSelect);
		}
	}
	public void RefreshItem(LanguageConfigDataItem item)
	{
		this.item = item;
		IsSelect = item.LanguageType == LanguageManager.NowLanguage;
		lblLanguage.text = item.Data.Name;
		picFlag.sprite = ResourceManager.Load<Sprite>("Texture/NationalFlag/" + item.Data.NationalFlag);
	}
	private void OnBtnSelectClick()
	{
		// Clicking the current language does nothing, so the game is not reloaded for no change.
		if (IsSelect)
		{
			return;
		}
		// LanguageView.InitItem runs before this row sets its own flag; then the new language is
		// stored, the view closed, OnLanguageChagne raised and the game reloaded, in that order.
		Singletons<ViewManager>.Instance.GetView<LanguageView>().InitItem();
		IsSelect = true;
		LanguageManager.NowLanguage = item.LanguageType;
		Singletons<ViewManager>.Instance.CloseView<LanguageView>();
		EventDispatcher.Instance.InvokeTrigger("OnLanguageChagne", null);
		GameManager.instance.LoadGame();

	}
}
