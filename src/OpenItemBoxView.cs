/*
 * Plays a box-opening sequence that reveals a list of items one click at a time. OnOpen takes the
 * list from value[0], resets itemIndex and hides the pooled icons. Each click on the background
 * calls RefreshItem, which shows the next item, adds one to its Num, logs it and advances
 * itemIndex. The click after the last item closes the view. After each reveal, a coroutine
 * switches the flash effect off one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OpenItemBoxView : ViewBase
{
    private Transform groupItem;
    private Image picIcon;
    private Transform gameItemList;
    private Button btnClick;
    private Animator ani;
    private TweenElement twn;
    /// <summary>
    /// This pool of icons is kept across openings. OnOpen hides its entries and RefreshItem reuses
    /// them by index, adding one only when a list is longer than any seen before.
    /// </summary>
    private List<OpenBoxItemIcon> listItem = new List<OpenBoxItemIcon>();
    private List<ItemDataItem> listData;
    private int itemIndex;
    private Coroutine yieldCloseEffect;
    private GameObject openEffect;

    public OpenItemBoxView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        groupItem = transform.Find("GroupItem");
        picIcon = GameTools.FindComponent<Image>(transform, "GroupItem/picIconMask/picIcon");
        gameItemList = transform.Find("GroupItemList");
        btnClick = GameTools.FindComponent<Button>(transform, "picBg");
        ani = GameTools.FindComponent<Animator>(transform, "AN_Article_Box_02");
        openEffect = transform.Find("AN_Article_Box_02/EF_Box_Flash_02").gameObject;
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClick.onClick.AddListener(OnBtnClick);
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClick.onClick.RemoveListener(OnBtnClick);
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        groupItem.gameObject.SetActive(false);
        listData = (List<ItemDataItem>)value[0];
        itemIndex = 0;
        // Starts the first animation state; RefreshItem switches to the second state on every
        // reveal.
        ani.Play("AN_Article_Box02_01");

        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].gameObject.SetActive(false);
        }
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    private void OnBtnClick()
    {
        PlaySoundManager.PlayButtonSound();
        // With three items, clicks one to three reveal indices 0, 1 and 2, and the fourth click
        // closes.
        if (itemIndex < listData.Count)
        {
            RefreshItem();
        }
        else
        {
            OnClose();
        }
    }

    /// <summary>
    /// Precondition: itemIndex &lt; listData.Count. OnBtnClick and OnLanguageChange check this before
    /// calling.
    /// </summary>
    private void RefreshItem()
    {
        groupItem.gameObject.SetActive(true);
        // The previous tween is passed in and the returned one is kept in twn for the next reveal.
        twn = GameTools.PlayTweenElement(twn, groupItem.transform, TweentriggerType._selected);
        ani.Play("AN_Article_Box02_02");
        openEffect.SetActive(true);
        // Stopping the earlier timer makes a quick second click restart the one-second countdown,
        // so the old timer cannot hide the flash early.
        if (yieldCloseEffect != null)
        {
            StopCoroutine(yieldCloseEffect);
        }
        yieldCloseEffect = StartCoroutine(YieldCloseEffect());
        // A first opening with two items creates two icons; a later opening with three reuses
        // those two and instantiates one more.
        if (itemIndex >= listItem.Count)
        {
            var item = Instantiate(ResourceManager.Load<OpenBoxItemIcon>("Prefab/Game/UI/Item/OpenBoxItemIcon"));
            item.transform.parent = gameItemList;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.RefereshItem(listData[itemIndex]);
            listItem.Add(item);
        }
        else
        {
            listItem[itemIndex].gameObject.SetActive(true);
            listItem[itemIndex].RefereshItem(listData[itemIndex]);
        }
        // Num rises on the shared ItemDataItem only when the player clicks through to that item.
        listData[itemIndex].Num++;
        SDKManager.LogQuest(listData[itemIndex].Data.ItemID, QuestStatus.START, ZALBEDORPoint.ItemgainCount);
        SDKManager.LogByFlurry(ZALBEDORPoint.ItemgainCount, listData[itemIndex].Data.ItemID.ToString());
        SDKManager.LogByBranch(ZALBEDORPoint.ItemgainCount, listData[itemIndex].Data.ItemID.ToString());
        picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + listData[itemIndex].Data.Icon);
        // The index advances last, so every lookup above refers to the item just revealed.
        itemIndex++;
    }

    private IEnumerator YieldCloseEffect()
    {
        yield return new WaitForSeconds(1);
        openEffect.SetActive(false);
    }


    protected override void OnLanguageChange(object value)
    {
        // Same guard as OnBtnClick. It also reveals the next item and raises its Num, just as a
        // click does.
        if (itemIndex < listData.Count)
            RefreshItem();
    }
}
