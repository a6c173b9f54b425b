/*
 * Shows a scrollable list of fish and opens on the normal list; two tab buttons switch between the
 * normal and boss lists. OnRefreshList first hides every pooled ListFishItem and picks the list
 * from FishDataModule. It animates the tabs so the chosen one scales forward and the other back.
 * It then fills rows by reusing pooled items by index and instantiating more when the list
 * outgrows the pool. Tapping the mask closes the view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FishStarView : ViewBase
{
    private Button btnCommon;
    private TweenScale twnCommon;
    private Button btnEpic;
    private TweenScale twnEpic;
    private Transform content;
    private Button btnClose;
    /// <summary>
    /// Pool of row items that grows and never shrinks; rows beyond the current list stay hidden.
    /// </summary>
    private List<ListFishItem> listItem = new List<ListFishItem>();
    protected override void InitView()
    {
        base.InitView();
        // The close button is the background mask, so a tap outside the panel closes the view.
        btnClose = GameTools.FindComponent<Button>(transform, "picMask");
        btnCommon = GameTools.FindComponent<Button>(transform, "Root/GameObject/GroupButton/btnCommon");
        btnEpic = GameTools.FindComponent<Button>(transform, "Root/GameObject/GroupButton/btnEplc");
        twnCommon = btnCommon.GetComponent<TweenScale>();
        twnEpic = btnEpic.GetComponent<TweenScale>();
        content = transform.Find("Root/GameObject/GroupList/ScrollView/Viewport/Content");
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // These lambdas are not kept anywhere, so they cannot be removed one by one; OnCancelEvent
        // clears all listeners instead.
        btnCommon.onClick.AddListener(() => { OnBtnClick(FishType.Normar); });
        btnEpic.onClick.AddListener(() => { OnBtnClick(FishType.Boss); });
        btnClose.onClick.AddListener(OnBtnCloseClick);
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnCommon.onClick.RemoveAllListeners();
        btnEpic.onClick.RemoveAllListeners();
        btnClose.onClick.RemoveAllListeners();
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        OnRefreshList(FishType.Normar);
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    private void OnBtnClick(FishType fishType)
    {
        PlaySoundManager.PlayButtonSound();
        OnRefreshList(fishType);
    }

    private void OnRefreshList(FishType fishType)
    {
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].gameObject.SetActive(false);
        }

        List<FishDataItem> listData = null;
        switch (fishType)
        {
            case FishType.Normar:
                twnCommon.PlayForward();
                twnEpic.PlayReverse();
                // Moving the selected tab to the last sibling makes UGUI draw it above the other
                // tab.
                btnCommon.transform.SetAsLastSibling();
                listData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().listNormalData;
                break;
            // This case only swaps the data, leaving tab tweens and sibling order as they were,
            // and no button in this view selects it.
            case FishType.Special:
                listData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().listSpecialData;
                break;
            case FishType.Boss:
                twnCommon.PlayReverse();
                twnEpic.PlayForward();
                btnEpic.transform.SetAsLastSibling();
                listData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().listBossData;
                break;
        }

        // Example: with 5 pooled rows and 3 entries, rows 0-2 are reactivated and refreshed and
        // rows 3-4 stay hidden. With 7 entries, 5 rows are reused and 2 are created.
        for (int i = 0; i < listData.Count; i++)
        {
            if (i >= listItem.Count)
            {
                ListFishItem item = GameObject.Instantiate(ResourceManager.Load<ListFishItem>("Prefab/Game/UI/Item/ListFishItem"));
                // Assigning parent keeps the world transform, so local position and scale are
                // reset afterwards to put the new row at the content origin at unit scale.
                item.transform.parent = content;
                item.transform.localPosition = Vector2.zero;
                item.transform.localScale = Vector2.one;
                item.RefreshItem(listData[i]);
                listItem.Add(item);
            }
            else
            {
                listItem[i].gameObject.SetActive(true);
                listItem[i].RefreshItem(listData[i]);
            }
        }
    }

    private void OnBtnCloseClick()
    {
        PlaySoundManager.PlayButtonSound();
        OnClose();
    }

    protected override void OnLanguageChange(object value)
    {

    }
}
