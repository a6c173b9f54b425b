/*
 * Lists the player's props in a scroll view and grants a random prop on DoReward. RefreshList
 * hides every pooled PropItem row, then refreshes one row per PropDataModule entry, creating rows
 * only when the data outgrows the pool. DoReward calls GetPropItemData, which draws a prop type
 * weighted by PropConfigDataModule counts, adds one to that prop's Num, opens a message box and
 * increments PropDataModule.GetPropVideoCount. DoReward then redraws the list so the new count
 * shows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PropView : ViewBase
{
    private Transform content;
    private Button btnClose;
    private Button btnClose2;

    List<PropItem> listItem = new List<PropItem>();

    public PropView() : base()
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
        // Hiding every row first keeps rows beyond the current data count hidden when the list
        // shrinks.
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].gameObject.SetActive(false);
        }
        var listData = Singletons<DataModuleManger>.Instance.GetDataModule<PropDataModule>().listData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (i >= listItem.Count)
            {
                var item = Instantiate(ResourceManager.Load<PropItem>("Prefab/Game/UI/Item/PropItem"));
                item.transform.parent = content;
                // Assigning transform.parent keeps the world position, so local scale and position
                // are reset afterwards.
                item.transform.localScale = Vector2.one;
                item.transform.localPosition = Vector2.zero;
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

    public void DoReward()
    {
        GetPropItemData();
        RefreshList();
    }

    private void GetPropItemData()
    {
        // This is read before GetPropVideoCount is increased at the end, so the lookup uses the
        // count as it stood.
        var data = Singletons<DataModuleManger>.Instance.GetDataModule<PropConfigDataModule>().GetDataByVideoCount();
        List<int> listData = new List<int>();
        // Each unit of a count adds one entry. Counts of 2, 1 and 1 give CrazyFishing,
        // CrazyFishing, EnlargeTouchRound, GoldenSea, so CrazyFishing holds half the entries.
        for (int i = 0; i < data.Data.CrazyFishing; i++)
        {
            listData.Add((int)PropItemType.CrazyFishing);
        }
        for (int i = 0; i < data.Data.EnlargeTouchRound; i++)
        {
            listData.Add((int)PropItemType.EnlargeTouchRound);
        }
        for (int i = 0; i < data.Data.GoldenSea; i++)
        {
            listData.Add((int)PropItemType.GoldenSea);
        }
        int index = GameTools.GetRandomForInt(0, listData.Count);
        int id = listData[index];
        PropItemType type;
        // Maps the drawn id back to the enum. Anything other than the first two ids becomes
        // GoldenSea, the only other value the list holds.
        if (id == (int)PropItemType.CrazyFishing)
        {
            type = PropItemType.CrazyFishing;
        }
        else if (id == (int)PropItemType.EnlargeTouchRound)
        {
            type = PropItemType.EnlargeTouchRound;
        }
        else
        {
            type = PropItemType.GoldenSea;
        }
        var itemdata = Singletons<DataModuleManger>.Instance.GetDataModule<PropDataModule>().GetDataByType(type);
        // Only an existing entry gets its Num raised.
        if (itemdata != null)
        {
            itemdata.Num++;
        }
        Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(MessageBoxViewType.GetPropInfoView, itemdata);
        PropDataModule.GetPropVideoCount++;
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    private void OnBtnCloseClick()
    {
        OnClose();
    }

    protected override void OnLanguageChange(object value)
    {
        // Refreshes every row so the visible rows pick up the new language.
        RefreshList();
    }
}
