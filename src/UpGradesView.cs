/*
 * Drives an upgrade panel with three tabs (skill, crew, item) that share one scroll view and
 * switch it between two content containers. OnOpen subscribes to dispatcher events and selects the
 * starting tab from its first argument. OnButtonState then restyles the tab buttons, refreshes the
 * tab's fixed purchase row and calls RefreshList, which fills pooled ListItem rows or the item
 * grid. Gold buys ship levels and diamonds unlock crew; both change PlayerInfo and redraw the
 * affected rows, and gold/diamond events keep button states current. OnClose unsubscribes, plays
 * the reverse open tween and waits 0.4 s before the base close runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 升级界面
/// </summary>
public class UpGradesView : ViewBase
{

    #region Public Enum
    /// <summary>
    /// 枚举
    /// </summary>
    public enum BtnType
    {
        /// <summary>
        /// Skill shows the player's skills plus the ship level-up row, Crew shows crew data plus
        /// the crew unlock row, and Item shows the equipped group and the unequipped item grid
        /// inside a separate content container.
        /// </summary>
        Skill,
        Crew,
        Item
    }
    #endregion

    #region Private Parament
    /// <summary>
    /// 技能的按钮
    /// </summary>
    private Button btnSkill;
    /// <summary>
    /// 船员的按钮
    /// </summary>
    private Button btnCrew;

    /// <summary>
    /// 道具的按钮
    /// </summary>
    private Button btnItem;

    /// <summary>
    /// 技能的动画
    /// </summary>
    private TweenScale twnSkill;

    /// <summary>
    /// 船员的动画
    /// </summary>
    private TweenScale twnCrew;

    /// <summary>
    /// 道具的动画
    /// </summary>
    private TweenScale twnItem;

    /// <summary>
    /// 战船升级按钮
    /// </summary>
    private Button btnShipLevelUp;
    /// <summary>
    /// 解锁船员的按钮
    /// </summary>
    private Button btnUnLockCrew;
    /// <summary>
    /// 遮罩
    /// </summary>
    private Button btnMask;
    /// <summary>
    /// 按钮的颜色
    /// </summary>
    private Color normalColor;
    /// <summary>
    /// 达到最大等级的文字
    /// </summary>
    private Text lblShipLevelMax;

    /// <summary>
    /// 战船等级
    /// </summary>
    private Text lblShipLevel;

    /// <summary>
    /// 战船描述
    /// </summary>
    private Text lblShipDes;

    /// <summary>
    /// 战船升级价格
    /// </summary>
    private Text lblShipPrice;

    /// <summary>
    /// 船员解锁价格
    /// </summary>
    private Text lblCrewUnLockPrice;

    /// <summary>
    /// 根节点
    /// </summary>
    private Transform root;

    /// <summary>
    /// 道具的父类
    /// </summary>
    private Transform ItemContent;
    /// <summary>
    /// 滚动列表的父类
    /// </summary>
    private Transform ListContent;
    /// <summary>
    /// 装备过的道具列表
    /// </summary>
    private ItemGroup equipItemGroup;
    /// <summary>
    /// 未装备道具列表的背景
    /// </summary>
    private Image picEquitItemBg;
    /// <summary>
    /// 道具详情类
    /// </summary>
    private GroupItemInfo groupItemInfo;
    /// <summary>
    /// 道具详情遮罩
    /// </summary>
    private GameObject picGroupItemInfoMask;
    /// <summary>
    /// 关闭道具信息面板
    /// </summary>
    private Button btnCloseItemInfo;
    /// <summary>
    /// 滚动列表
    /// </summary>
    private ScrollRect scrollView;

    /// <summary>
    /// 按钮的背景图
    /// </summary>
    private Image picButtonBg;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private Button btnClose;
    /// <summary>
    /// 存放Item
    /// </summary>
    private List<ListItem> listItem = new List<ListItem>();
    /// <summary>
    /// 未装备道具列表
    /// </summary>
    private List<ItemGroup> listUnEquipItemGroup = new List<ItemGroup>();
    /// <summary>
    /// 道具装备提示
    /// </summary>
    private GameObject objItemEquipPrompt;
    /// <summary>
    /// 按钮类型
    /// </summary>
    BtnType btnType;

    /// <summary>
    /// 解锁的船员
    /// </summary>
    private CrewDataItem unLockCrewItem;

    /// <summary>
    /// 上次打开的类型
    /// </summary>
    BtnType lastType;

    /// <summary>
    /// 待解锁的船员
    /// </summary>
    ListItem videoCrewItem;
    #endregion

    #region Public Call
    /// <summary>
    /// 初始化方法
    /// </summary>
    protected override void InitView()
    {
        // Every field here is found by a fixed hierarchy path. transform.Find returns null when a
        // path no longer matches, so the .gameObject reads below would then throw.
        base.InitView();
        root = transform.Find("Root");
        btnSkill = GameTools.FindComponent<Button>(transform, "Root/GameObject/GroupButton/btnSkill");
        btnCrew = GameTools.FindComponent<Button>(transform, "Root/GameObject/GroupButton/btnCrew");
        btnItem = GameTools.FindComponent<Button>(transform, "Root/GameObject/GroupButton/btnItem");
        // The tween components sit on the tab buttons themselves. OnButtonState plays the selected
        // tab forward and the other two in reverse.
        twnSkill = btnSkill.transform.GetComponent<TweenScale>();
        twnCrew = btnCrew.transform.GetComponent<TweenScale>();

        twnItem = btnItem.transform.GetComponent<TweenScale>();
        btnClose = GameTools.FindComponent<Button>(transform, "Root/GameObject/GroupButton/btnClose");
        // The ship level-up row and the crew unlock row live in the same Content as the pooled
        // ListItem rows. Refresh places them by sibling order.
        btnShipLevelUp = GameTools.FindComponent<Button>(transform, "Root/GameObject/GroupList/ScrollView/Viewport/Content/btnShipLevelUp");
        btnMask = GameTools.FindComponent<Button>(transform, "picMask");
        lblShipLevel = GameTools.FindComponent<Text>(transform, "Root/GameObject/GroupList/ScrollView/Viewport/Content/btnShipLevelUp/lblLevel");
        lblShipDes = GameTools.FindComponent<Text>(transform, "Root/GameObject/GroupList/ScrollView/Viewport/Content/btnShipLevelUp/lblDes");
        lblShipPrice = GameTools.FindComponent<Text>(transform, "Root/GameObject/GroupList/ScrollView/Viewport/Content/btnShipLevelUp/lblPrice");
        lblShipLevelMax = GameTools.FindComponent<Text>(transform, "Root/GameObject/GroupList/ScrollView/Viewport/Content/btnShipLevelUp/lblMax");
        btnUnLockCrew = GameTools.FindComponent<Button>(transform, "Root/GameObject/GroupList/ScrollView/Viewport/Content/btnUnLockCrew");
        lblCrewUnLockPrice = GameTools.FindComponent<Text>(transform, "Root/GameObject/GroupList/ScrollView/Viewport/Content/btnUnLockCrew/lblPrice");

        // These are two alternative scroll contents. RefreshList points scrollView.content at one
        // of them and deactivates the other.
        ItemContent = transform.Find("Root/GameObject/GroupList/ScrollView/Viewport/ItemContent");
        ListContent = transform.Find("Root/GameObject/GroupList/ScrollView/Viewport/Content");

        picEquitItemBg = GameTools.FindComponent<Image>(transform, "Root/GameObject/GroupList/ScrollView/Viewport/ItemContent/picEquitItemBg");

        equipItemGroup = GameTools.FindComponent<ItemGroup>(transform, "Root/GameObject/GroupList/ScrollView/Viewport/ItemContent/EquipItemGroup");
        groupItemInfo = GameTools.FindComponent<GroupItemInfo>(transform, "Root/GameObject/GroupList/GroupItemInfo");
        // The same node serves both as the GameObject shown behind the item info panel and as the
        // button that closes it.
        picGroupItemInfoMask = transform.Find("Root/GameObject/GroupList/picGroupItemInfoMask").gameObject;
        btnCloseItemInfo = GameTools.FindComponent<Button>(transform, "Root/GameObject/GroupList/picGroupItemInfoMask");
        scrollView = GameTools.FindComponent<ScrollRect>(transform, "Root/GameObject/GroupList/ScrollView");

        picButtonBg = GameTools.FindComponent<Image>(transform, "Root/GameObject/picButtonBg");
        // Taken from the skill tab's label as it comes from the prefab and used to restore labels
        // of unselected tabs. If this ran after OnButtonState turned that label white, unselected
        // tabs would stay white.
        normalColor = btnSkill.GetComponentInChildren<Text>().color;
        // A badge on the item tab, shown or hidden by OnItemEquipChange.
        objItemEquipPrompt = transform.Find("Root/GameObject/GroupButton/btnItem/picPoint").gameObject;
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // These listeners are cleared by RemoveAllListeners in OnCancelEvent. Both the close
        // button and the background mask route to OnClose.
        btnSkill.onClick.AddListener(OnBtnSkillClick);
        btnCrew.onClick.AddListener(OnBtnCrewClick);
        btnItem.onClick.AddListener(OnBtnItemClick);
        btnShipLevelUp.onClick.AddListener(OnBtnShipLevelUpClick);
        btnClose.onClick.AddListener(OnClose);
        btnMask.onClick.AddListener(OnClose);
        btnCloseItemInfo.onClick.AddListener(OnBtnCloseItemInfoClick);
        btnUnLockCrew.onClick.AddListener(OnBtnUnLockCrewClick);
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public override void OnOpen(params object[] value)
    {
        base.OnOpen(value);
        // Each subscription here has a matching RemoveListenerTrigger in OnClose with the same
        // name and handler. Keep the two lists in step when adding an event.
        EventDispatcher.Instance.AddListenerTrigger("OnShipLevelUp", OnShipLevelUp);
        EventDispatcher.Instance.AddListenerTrigger("OnMapLevelUp", OnMapLevelUp);
        EventDispatcher.Instance.AddListenerTrigger("OnGoldChange", OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger("OnDiamondChange", OnDiamondChange);
        EventDispatcher.Instance.AddListenerTrigger("OnShowGroupItemInfo", OnShowGroupItemInfo);
        EventDispatcher.Instance.AddListenerTrigger("OnItemEquipStateChange", OnItemEquipStateChange);
        EventDispatcher.Instance.AddListenerTrigger("OnItemEquipChange", OnItemEquipChange);
        // value[0] must be a boxed BtnType: an empty array throws IndexOutOfRangeException and
        // another type throws InvalidCastException. Tab clicks change lastType but not btnType, so
        // OnLanguageChange redraws the tab chosen here.
        btnType = (UpGradesView.BtnType)value[0];
        // Passing false keeps the click sound from playing when the panel opens.
        OnButtonState(btnType, false);
        //信息
        OnItemEquipChange(null);
    }

    /// <summary>
    /// 取消事件
    /// </summary>
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnSkill.onClick.RemoveAllListeners();
        btnCrew.onClick.RemoveAllListeners();
        btnItem.onClick.RemoveAllListeners();
        btnShipLevelUp.onClick.RemoveAllListeners();
        btnClose.onClick.RemoveAllListeners();
        btnMask.onClick.RemoveAllListeners();
        btnCloseItemInfo.onClick.RemoveAllListeners();
        btnUnLockCrew.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public override void OnClose()
    {
        // OnClose is also the handler for the close button and the mask, so the click sound
        // belongs here.
        PlaySoundManager.PlayButtonSound();
        EventDispatcher.Instance.RemoveListenerTrigger("OnShipLevelUp", OnShipLevelUp);
        EventDispatcher.Instance.RemoveListenerTrigger("OnMapLevelUp", OnMapLevelUp);
        EventDispatcher.Instance.RemoveListenerTrigger("OnGoldChange", OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger("OnDiamondChange", OnDiamondChange);
        EventDispatcher.Instance.RemoveListenerTrigger("OnShowGroupItemInfo", OnShowGroupItemInfo);
        EventDispatcher.Instance.RemoveListenerTrigger("OnItemEquipStateChange", OnItemEquipStateChange);
        EventDispatcher.Instance.RemoveListenerTrigger("OnItemEquipChange", OnItemEquipChange);
        // Reverses the open tween on Root. YieldClose's 0.4 s wait gives this time to play before
        // the base close runs.
        GameTools.PlayReverseTweenElement(null, root, TweentriggerType._onOpen, 1);
        StartCoroutine(YieldClose());
    }
    #endregion

    #region Private Call
    /// <summary>
    /// 关闭界面协同
    /// </summary>
    /// <returns></returns>
    private IEnumerator YieldClose()
    {
        yield return new WaitForSeconds(0.4f);
        base.OnClose();
    }

    /// <summary>
    /// 技能的按钮点击事件
    /// </summary>
    private void OnBtnSkillClick()
    {
        OnButtonState(BtnType.Skill);
    }

    /// <summary>
    /// 船员的按钮点击事件
    /// </summary>
    private void OnBtnCrewClick()
    {
        OnButtonState(BtnType.Crew);
    }

    /// <summary>
    /// 道具的按钮点击事件
    /// </summary>
    private void OnBtnItemClick()
    {
        OnButtonState(BtnType.Item);
    }

    /// <summary>
    /// 战船升级按钮点击事件
    /// </summary>
    private void OnBtnShipLevelUpClick()
    {
        PlaySoundManager.PlayButtonSound();
        // The price is read from the row for the current level, so LevelUpSpend is the cost of
        // moving from that level to the next.
        ShipDataItem data = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(Singletons<PlayerInfo>.Instance.NowShipLevel);
        // With too little gold nothing changes beyond the click sound. OnRefreshShipInfo and
        // OnGoldChange normally keep the button disabled in that case.
        if (Singletons<PlayerInfo>.Instance.Gold >= data.LevelUpSpend)
        {
            // Example: with Gold 500 and LevelUpSpend 300, Gold becomes 200 and the level goes
            // from n to n+1.
            Singletons<PlayerInfo>.Instance.Gold -= data.LevelUpSpend;
            Singletons<PlayerInfo>.Instance.NowShipLevel++;
            GameTools.SetTaskProgress(TaskType.LevelUpShip);
            // Redraws from the new level, showing the next price or the max-level state.
            OnRefreshShipInfo();
        }
    }

    /// <summary>
    /// 刷新战船升级面板
    /// </summary>
    private void OnRefreshShipInfo()
    {
        // The ship and unlock rows are never shown together: this method shows the ship row and
        // OnRefreshUnlockCrewInfo shows the unlock row.
        btnShipLevelUp.gameObject.SetActive(true);
        btnUnLockCrew.gameObject.SetActive(false);
        ShipDataItem data = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(Singletons<PlayerInfo>.Instance.NowShipLevel);
        int count = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().listData.Count;
        // The last entry of listData is taken as the top level, so the list is expected in
        // ascending level order. An empty list makes count - 1 equal -1 and the index throws.
        if (Singletons<PlayerInfo>.Instance.NowShipLevel >= Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().listData[count - 1].Data.Level)
        {
            lblShipDes.text = string.Empty;
            lblShipLevel.text = string.Empty;
            lblShipLevelMax.gameObject.SetActive(true);
            btnShipLevelUp.interactable = false;
            lblShipPrice.gameObject.SetActive(false);
        }
        else
        {
            lblShipDes.text = data.Data.Des;
            lblShipLevelMax.gameObject.SetActive(false);
            // The localized text for id 1082 has its XXX placeholder replaced by the level number,
            // for example 3.
            lblShipLevel.text = LanguageManager.ToString(1082).Replace("XXX", data.Data.Level.ToString());
            lblShipPrice.gameObject.SetActive(true);
            // Enabled only when gold covers the price. OnGoldChange repeats this check whenever
            // gold changes.
            btnShipLevelUp.interactable = Singletons<PlayerInfo>.Instance.Gold >= data.LevelUpSpend;
            lblShipPrice.text = GameTools.GoldToString(data.LevelUpSpend, true, true, false);
        }
    }

    /// <summary>
    /// 解锁船员点击事件
    /// </summary>
    private void OnBtnUnLockCrewClick()
    {
        PlaySoundManager.PlayButtonSound();
        // unLockCrewItem is whatever OnRefreshUnlockCrewInfo last chose. When only the next map's
        // preview crew is left, the button is disabled, so this handler is not reached by a click.
        if (unLockCrewItem != null)
        {
            if (Singletons<PlayerInfo>.Instance.Diamond >= unLockCrewItem.LevelUpSpend)
            {
                Singletons<PlayerInfo>.Instance.Diamond -= unLockCrewItem.LevelUpSpend;
                // After the flag is set, RefreshList redraws the crew rows and
                // OnRefreshUnlockCrewInfo moves on to the next locked crew.
                unLockCrewItem.IsUnLock = true;
                RefreshList(BtnType.Crew);
                OnRefreshUnlockCrewInfo();
                PlaySoundManager.Instance.PlayAudio("Crewlock");
            }
        }
    }

    /// <summary>
    /// 刷新解锁船员面板
    /// </summary>
    private void OnRefreshUnlockCrewInfo()
    {
        btnShipLevelUp.gameObject.SetActive(false);
        btnUnLockCrew.gameObject.SetActive(true);
        bool isUnLockAll = true;
        int id = 0;
        // Map levels 1..MaxMapLevel are scanned in order, and the first linked crew that is still
        // locked becomes the target. Example: MaxMapLevel 3, with the crew of maps 1 and 2
        // unlocked and map 3's crew locked, shows map 3's crew price. With MaxMapLevel 0 the loop
        // does not run and the preview branch below handles it.
        for (int i = 1; i <= Singletons<PlayerInfo>.Instance.MaxMapLevel; i++)
        {
            id = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetDataByLevel(i).Data.OpenCrewID;
            unLockCrewItem = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().GetDataByID(id);
            // A map whose OpenCrewID matches no crew is skipped and the scan continues.
            if (unLockCrewItem != null)
            {
                if (!unLockCrewItem.IsUnLock)
                {
                    isUnLockAll = false;
                    lblCrewUnLockPrice.text = unLockCrewItem.LevelUpSpend.ToString();
                    btnUnLockCrew.interactable = Singletons<PlayerInfo>.Instance.Diamond >= unLockCrewItem.LevelUpSpend;
                    break;
                }
            }
        }
        // When every crew from reached maps is unlocked, the next map's crew is shown as a preview
        // with the button disabled. If there is no next map, the button is disabled and the label
        // is left as it was.
        if (isUnLockAll)
        {
            MapDataItem mapItem = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetDataByLevel(Singletons<PlayerInfo>.Instance.MaxMapLevel + 1);
            if (mapItem == null)
            {
                btnUnLockCrew.interactable = false;
                return;
            }
            id = mapItem.Data.OpenCrewID;
            unLockCrewItem = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().GetDataByID(id);
            if (unLockCrewItem != null)
            {
                lblCrewUnLockPrice.text = unLockCrewItem.LevelUpSpend.ToString();
                btnUnLockCrew.interactable = false;
            }
        }
    }

    /// <summary>
    /// 按钮状态
    /// </summary>
    private void OnButtonState(BtnType type, bool isSound = true)
    {
        // Opening and language changes pass false. Tab clicks use the default true.
        if (isSound)
        {
            PlaySoundManager.PlayButtonSound();
        }
        switch (type)
        {
            // The selected tab is moved to the last sibling so it draws above the other tabs while
            // its tween plays forward. picButtonBg takes that tab's image color.
            case BtnType.Crew:
                twnSkill.PlayReverse();
                twnCrew.PlayForward();
                twnItem.PlayReverse();
                btnCrew.transform.SetAsLastSibling();
                // Each tab refreshes its own fixed row, the unlock row here and the ship row for
                // Skill, before RefreshList fills the shared list.
                OnRefreshUnlockCrewInfo();
                btnCrew.GetComponentInChildren<Text>().color = Color.white;
                btnSkill.GetComponentInChildren<Text>().color = normalColor;
                btnItem.GetComponentInChildren<Text>().color = normalColor;
                picButtonBg.color = btnCrew.GetComponent<Image>().color;
                break;
            case BtnType.Item:
                btnItem.GetComponentInChildren<Text>().color = Color.white;
                btnSkill.GetComponentInChildren<Text>().color = normalColor;
                btnCrew.GetComponentInChildren<Text>().color = normalColor;
                twnSkill.PlayReverse();
                twnCrew.PlayReverse();
                twnItem.PlayForward();
                btnItem.transform.SetAsLastSibling();
                picButtonBg.color = btnItem.GetComponent<Image>().color;
                break;
            case BtnType.Skill:
                btnItem.GetComponentInChildren<Text>().color = normalColor;
                btnSkill.GetComponentInChildren<Text>().color = Color.white;
                btnCrew.GetComponentInChildren<Text>().color = normalColor;
                twnSkill.PlayForward();
                twnCrew.PlayReverse();
                twnItem.PlayReverse();
                btnSkill.transform.SetAsLastSibling();
                picButtonBg.color = btnSkill.GetComponent<Image>().color;
                OnRefreshShipInfo();
                break;
        }
        // Runs for every tab after the tab-specific setup, and records the tab in lastType.
        RefreshList(type);
    }

    /// <summary>
    /// 刷新滚动列表
    /// </summary>
    private void RefreshList(BtnType type)
    {
        // Hides the whole pool first. Refresh reactivates only the first list.Count rows, so with
        // 8 pooled rows and 5 crew entries, rows 5 to 7 stay hidden.
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].gameObject.SetActive(false);
        }
        switch (type)
        {
            case BtnType.Crew:
                Refresh(Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData);
                // The scroll rect is pointed at the container that is being shown so dragging
                // moves the visible content.
                scrollView.content = ListContent.GetComponent<RectTransform>();
                ListContent.gameObject.SetActive(true);
                ItemContent.gameObject.SetActive(false);
                break;
            case BtnType.Item:
                OnRefreshItemList();
                scrollView.content = ItemContent.GetComponent<RectTransform>();
                ListContent.gameObject.SetActive(false);
                ItemContent.gameObject.SetActive(true);
                break;
            case BtnType.Skill:
                Refresh(Singletons<PlayerInfo>.Instance.listSkill);
                scrollView.content = ListContent.GetComponent<RectTransform>();
                ListContent.gameObject.SetActive(true);
                ItemContent.gameObject.SetActive(false);
                break;
        }
        // OnShipLevelUp and OnMapLevelUp use this to decide which data to redraw.
        lastType = type;
    }

    /// <summary>
    /// 刷新滚动列表
    /// </summary>
    private void Refresh<T>(List<T> list) where T : DataItemBase
    {

        // The pool grows on demand: index i reuses listItem[i] when it exists and otherwise
        // instantiates the prefab and appends it, so pool index always equals data index. The pool
        // never shrinks.
        for (int i = 0; i < list.Count; i++)
        {
            if (i >= listItem.Count)
            {
                ListItem item = GameObject.Instantiate(ResourceManager.Load<ListItem>("Prefab/Game/UI/Item/ListItem"));
                // Parenting through transform.parent keeps the world transform, so scale and local
                // position are reset afterwards.
                item.transform.parent = ListContent;
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
                item.OnRefresh(list[i]);
                listItem.Add(item);
            }
            else
            {
                listItem[i].gameObject.SetActive(true);
                listItem[i].OnRefresh(list[i]);
            }
        }

        // Fixes where the two purchase rows sit among the pooled rows: the ship level-up row goes
        // last and the crew unlock row goes first.
        btnShipLevelUp.transform.SetAsLastSibling();
        btnUnLockCrew.transform.SetAsFirstSibling();
    }

    /// <summary>
    /// 道具刷新
    /// </summary>
    private void OnRefreshItemList()
    {
        // The true list fills the equipped group and the false list fills the grid of unequipped
        // items.
        List<ItemDataItem> listEquipItem = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetDataList(true);
        List<ItemDataItem> listUnEquipItem = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetDataList(false);
        // Ceiling division with four items per row. For 9 items: 9/4 = 2 with remainder 1, so 3
        // rows and a background height of 205*3+30 = 645. With 0 items the height is 30.
        int unEquipItemRow = listUnEquipItem.Count / 4;
        if (listUnEquipItem.Count % 4 != 0)
        {
            unEquipItemRow++;
        }
        picEquitItemBg.rectTransform.sizeDelta = new Vector2(picEquitItemBg.rectTransform.sizeDelta.x, 205 * unEquipItemRow + 30);

        equipItemGroup.RefreshItem(listEquipItem);
        List<List<ItemDataItem>> rows = new List<List<ItemDataItem>>();
        List<ItemDataItem> row = null;
        // Splits the unequipped items into chunks of four. A new chunk starts at each multiple of
        // 4, and the last chunk is added at the final index. For 9 items the rows hold indices
        // 0-3, 4-7 and 8. An empty list yields no rows.
        for (int i = 0; i < listUnEquipItem.Count; i++)
        {
            if (i % 4 == 0)
            {
                if (row != null)
                {
                    rows.Add(row);
                }
                row = new List<ItemDataItem>();
            }
            row.Add(listUnEquipItem[i]);
            if (i == listUnEquipItem.Count - 1)
            {
                rows.Add(row);
            }
        }
        // Hides every pooled group. The loop below reactivates one group for each row needed.
        for (int i = 0; i < listUnEquipItemGroup.Count; i++)
        {
            listUnEquipItemGroup[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < rows.Count; i++)
        {
            ItemGroup item = null;
            if (i >= listUnEquipItemGroup.Count)
            {
                item = GameObject.Instantiate(ResourceManager.Load<ItemGroup>("Prefab/Game/UI/Item/ItemGroup"));
                // Groups are children of the background image, so they move and size with it.
                item.transform.parent = picEquitItemBg.transform;
                item.transform.localScale = Vector3.one;
                listUnEquipItemGroup.Add(item);
            }
            else
            {
                item = listUnEquipItemGroup[i];
                item.gameObject.SetActive(true);
            }
            item.RefreshItem(rows[i]);
            // Rows sit 205 units apart to match the background height per row, starting at y -15.
            // For example, i = 2 gives -425. x is fixed at 300.
            float offset = -15 - 205 * i;
            item.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(300, offset);
            // Resets z to 0 after anchoredPosition is set, keeping x and y.
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
        }
    }

    /// <summary>
    /// 战船升级事件
    /// </summary>
    /// <param name="value"></param>
    private void OnShipLevelUp(object value)
    {
        // Only the Skill and Crew tabs are redrawn. The Item tab does not react to a ship level
        // change.
        if (lastType == BtnType.Skill)
        {
            Refresh(Singletons<PlayerInfo>.Instance.listSkill);
        }
        else if (lastType == BtnType.Crew)
        {
            Refresh(Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData);
        }
    }

    /// <summary>
    /// 地图升级事件
    /// </summary>
    /// <param name="value"></param>
    private void OnMapLevelUp(object value)
    {
        // Same redraw as OnShipLevelUp, triggered by a map level change.
        if (lastType == BtnType.Skill)
        {
            Refresh(Singletons<PlayerInfo>.Instance.listSkill);
        }
        else if (lastType == BtnType.Crew)
        {
            Refresh(Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData);
        }
    }

    /// <summary>
    /// 金钱更改事件
    /// </summary>
    /// <param name="value"></param>
    private void OnGoldChange(object value)
    {
        // Calls OnRefreshSkillInfo on every pooled row, hidden rows and crew-tab rows included.
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].OnRefreshSkillInfo();
        }
        ShipDataItem shipItem = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(Singletons<PlayerInfo>.Instance.NowShipLevel);
        int count = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().listData.Count;
        // Uses the same max-level test as OnRefreshShipInfo. At max level the button keeps the
        // disabled state set there.
        if (Singletons<PlayerInfo>.Instance.NowShipLevel < Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().listData[count - 1].Data.Level)
        {
            btnShipLevelUp.interactable = Singletons<PlayerInfo>.Instance.Gold >= shipItem.LevelUpSpend;
        }
    }

    /// <summary>
    /// 钻石更改事件
    /// </summary>
    /// <param name="value"></param>
    private void OnDiamondChange(object value)
    {
        for (int i = 0; i < listItem.Count; i++)
        {
            // Every pooled row is refreshed. The unlock row is active only while the Crew tab is
            // shown, so it is recomputed only then.
            listItem[i].RefreshCrewItem(null);
        }
        if (btnUnLockCrew.gameObject.activeSelf)
        {
            OnRefreshUnlockCrewInfo();
        }
    }

    /// <summary>
    /// 显示道具详情
    /// </summary>
    /// <param name="value"></param>
    private void OnShowGroupItemInfo(object value)
    {
        // The payload must be an ItemDataItem; any other type makes the cast throw.
        ItemDataItem item = (ItemDataItem)value;
        picGroupItemInfoMask.SetActive(true);
        groupItemInfo.RefreshInfo(item);
    }

    /// <summary>
    /// 道具关闭
    /// </summary>
    public void OnCloseGroupItemInfo()
    {
        // Hides only the mask. OnBtnCloseItemInfoClick also hides the groupItemInfo panel itself.
        picGroupItemInfoMask.SetActive(false);
    }

    /// <summary>
    /// 装备状态改变
    /// </summary>
    /// <param name="value"></param>
    private void OnItemEquipStateChange(object value)
    {
        OnRefreshItemList();
    }

    /// <summary>
    /// Handler for clicks on the info mask: plays the "click" sound and hides both the info panel
    /// and its mask.
    /// </summary>
    private void OnBtnCloseItemInfoClick()
    {
        PlaySoundManager.Instance.PlayAudio("click");
        groupItemInfo.gameObject.SetActive(false);
        picGroupItemInfoMask.SetActive(false);

    }

    /// <summary>
    /// 视频解锁
    /// </summary>
    public void OnVideoCrewItem(ListItem crewItem)
    {
        // Stores the crew row waiting for a video reward. DoReward consumes it.
        videoCrewItem = crewItem;
    }

    /// <summary>
    /// 奖励
    /// </summary>
    public void DoReward()
    {
        // The reward applies only when a row is stored. Clearing it afterwards makes a second call
        // do nothing, and the static IsCrewVideo flag is reset.
        if (videoCrewItem != null)
        {
            (videoCrewItem.data as CrewDataItem).OnCrewLevelUp();
            PlayerInfo.IsCrewVideo = false;
            videoCrewItem.RefreshCrewItem(null);
            videoCrewItem = null;
        }
    }

    /// <summary>
    /// 道具装备改变
    /// </summary>
    /// <param name="value"></param>
    private void OnItemEquipChange(object value)
    {
        // The badge follows GameTools.CheckEquipItemState. This runs on open, on language change
        // and on each equip-change event.
        objItemEquipPrompt.SetActive(GameTools.CheckEquipItemState());
    }

    /// <summary>
    /// 切换语言
    /// </summary>
    /// <param name="value"></param>
    protected override void OnLanguageChange(object value)
    {
        // Redraws the tab from btnType without a sound so labels and texts pick up the new
        // language, then refreshes the item badge.
        OnButtonState(btnType, false);
        OnItemEquipChange(null);
    }
    #endregion
}
