/*
 * Shows one LanguageItem row per entry of LanguageDataModule.dicLanguageConfig, rebuilt each time
 * the view opens. Rows are reused by index and new ones are made only when there are more
 * languages than rows. The mask and the close button both play the click sound and then close the
 * view. Buttons are looked up in InitView before OnRegisterEvent adds listeners, because
 * ViewBase.Awake calls them in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Language picker: one LanguageItem per selectable language. Row objects are reused by index.
/// </summary>
public class LanguageView : ViewBase
{
    private Transform content;
    private Button btnClose;
    private Button btnClose2;

    /// <summary>
    /// Grows only: row i shows the i-th value in the dictionary's enumeration order.
    /// </summary>
    List<LanguageItem> listItem = new List<LanguageItem>();

    public LanguageView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        content = transform.Find("Root/GameObject/GroupList/ScrollView/Viewport/Content");
        btnClose = GameTools.FindComponent<Button>(transform, "picMask");
        btnClose2 = GameTools.FindComponent<Button>(transform, "btnClose");
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // Listeners are removed again in OnCancelEvent, which runs when the view is destroyed.
        btnClose.onClick.AddListener(OnBtnCloseClick);
        btnClose2.onClick.AddListener(OnBtnCloseClick);
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.RemoveListener(OnBtnCloseClick);
        btnClose2.onClick.RemoveListener(OnBtnCloseClick);
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        RefreshList();
    }

    private void RefreshList()
    {
        int index = 0;
        // A LanguageType that appears twice in the table shows once, with its last row, because
        // LanguageDataModule stores rows by key.
        foreach (LanguageConfigDataItem data in Singletons<DataModuleManger>.Instance.GetDataModule<LanguageDataModule>().dicLanguageConfig.Values)
        {
            // With 3 rows and 5 languages, 2 rows are made; reopening with 5 languages makes none.
            if (index >= listItem.Count)
            {
                var item = Instantiate(ResourceManager.Load<LanguageItem>("Prefab/Game/UI/Item/LanguageItem"));
                // Assigning transform.parent keeps the world transform, so local scale and
                // position are set again afterwards.
                item.transform.parent = content;
                item.transform.localScale = Vector2.one;
                item.transform.localPosition = Vector2.zero;
                listItem.Add(item);
            }
            listItem[index].RefreshItem(data);
            index++;
        }
    }

    /// <summary>
    /// Clears the selection mark of every row; the tapped row then marks itself.
    /// </summary>
    public void InitItem()
    {
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].IsSelect = false;
        }
    }

    private void OnBtnCloseClick()
    {
        PlaySoundManager.PlayButtonSound();
        // OnClose hides the view and raises OnViewClose.
        OnClose();
    }

    /// <summary>
    /// Left empty: a language change does not refresh this view.
    /// </summary>
    protected override void OnLanguageChange(object value)
    {
    }
}
