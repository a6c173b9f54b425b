/*
 * Hosts several kinds of pop-up box behind one shared backdrop. OnOpen reads the box kind from
 * value[0], closes the other boxes already created, then routes to a helper. On first use the
 * helper creates that box from its prefab, parents it here and records it in listMessageView; on
 * every call it forwards the whole argument array to the box. Each kind is created at most once
 * and reused afterwards. Clicking the picBg backdrop runs OnClose, which closes every created box.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 消息弹窗
/// </summary>
public class MessageBoxView : ViewBase
{
    /// <summary>
    /// Backdrop button; clicking outside a box closes the whole view.
    /// </summary>
    private Button btnClose;

    [HideInInspector]
    public CrewInfoView crewInfoView;
    [HideInInspector]
    public GameBoxInfoView gameBoxInfoView;
    [HideInInspector]
    public TaskInfoView taskInfoView;
    [HideInInspector]
    public SpinInfoView spinInfoView;
    [HideInInspector]
    public GetFishStarView getFishStarView;
    [HideInInspector]
    public SeagullInfoView seagullInfoView;
    [HideInInspector]
    public ItemUnlockInfoView itemUnlockInfoView;
    [HideInInspector]
    public GetPropInfoView getPropInfoView;

    /// <summary>
    /// Holds only the boxes created so far, in creation order; OnOpen and OnClose loop over it.
    /// </summary>
    private List<MessageBoxBase> listMessageView = new List<MessageBoxBase>();

    protected override void InitView()
    {
        base.InitView();

        btnClose = GameTools.FindComponent<Button>(transform, "picBg");
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();

        btnClose.onClick.AddListener(OnClose);
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);

        // value[0] must hold a MessageBoxViewType; an empty array throws here.
        MessageBoxViewType messageType = (MessageBoxViewType)value[0];

        // Boxes of the requested kind stay open and are reopened below; this relies on each
        // created box carrying its own MessageType.
        for (int i = 0; i < listMessageView.Count; i++)
        {
            if (listMessageView[i].MessageType != messageType)
            {
                listMessageView[i].OnClose();
            }
        }

        // A type with no case leaves all boxes closed and only the host open.
        switch (messageType)
        {
            case MessageBoxViewType.CrewInfo:
                OnShowCrewInfoView(value);
                break;
            case MessageBoxViewType.BoxInfo:
                OnShowBoxInfoView(value);
                break;
            case MessageBoxViewType.TaskInfo:
                OnShowTaskInfoView(value);
                break;
            case MessageBoxViewType.SpinInfo:
                OnShowSpinInfoView(value);
                break;
            case MessageBoxViewType.FishStar:
                OnShowGetFishStarView(value);
                break;
            case MessageBoxViewType.Seagull:
                OnShowSeagullInfoView(value);
                break;
            case MessageBoxViewType.ItemUnLock:
                OnShowItemUnlockInfoView(value);
                break;
            case MessageBoxViewType.GetPropInfoView:
                OnShowGetPropInfoView(value);
                break;
        }
    }

    /// <summary>
    /// 显示船员信息
    /// </summary>
    /// <param name="value">Value.</param>
    private void OnShowCrewInfoView(params object[] value)
    {
        // The null check means the prefab is instantiated only on the first request; later
        // requests reuse the same instance.
        if (crewInfoView == null)
        {
            crewInfoView = Instantiate(ResourceManager.Load<CrewInfoView>("Prefab/Game/UI/View/CrewInfoView"));
            // Assigning parent keeps the world transform, so scale and local position are reset
            // afterwards to fit this view.
            crewInfoView.transform.parent = transform;
            crewInfoView.transform.localScale = Vector3.one;
            crewInfoView.transform.localPosition = Vector3.zero;

            // Recorded so OnOpen and OnClose can close it later.
            listMessageView.Add(crewInfoView);
        }

        // The box receives the full array, with the type still in value[0] and its own arguments
        // after it.
        crewInfoView.OnOpen(value);
    }

    /// <summary>
    /// 显示宝箱信息
    /// </summary>
    /// <param name="value">Value.</param>
    private void OnShowBoxInfoView(params object[] value)
    {
        if (gameBoxInfoView == null)
        {
            // Same create-once pattern as the crew box, using the GameBoxInfoView prefab.
            gameBoxInfoView = Instantiate(ResourceManager.Load<GameBoxInfoView>("Prefab/Game/UI/View/GameBoxInfoView"));
            gameBoxInfoView.transform.parent = transform;
            gameBoxInfoView.transform.localScale = Vector3.one;
            gameBoxInfoView.transform.localPosition = Vector3.zero;

            listMessageView.Add(gameBoxInfoView);
        }

        gameBoxInfoView.OnOpen(value);
    }

    private void OnShowTaskInfoView(params object[] value)
    {
        if (taskInfoView == null)
        {
            // Same create-once pattern, using the TaskInfoView prefab.
            taskInfoView = Instantiate(ResourceManager.Load<TaskInfoView>("Prefab/Game/UI/View/TaskInfoView"));
            taskInfoView.transform.parent = transform;
            taskInfoView.transform.localScale = Vector3.one;
            taskInfoView.transform.localPosition = Vector3.zero;

            listMessageView.Add(taskInfoView);
        }

        taskInfoView.OnOpen(value);
    }

    private void OnShowSpinInfoView(params object[] value)
    {
        if (spinInfoView == null)
        {
            // Same create-once pattern, using the SpinInfoView prefab.
            spinInfoView = Instantiate(ResourceManager.Load<SpinInfoView>("Prefab/Game/UI/View/SpinInfoView"));
            spinInfoView.transform.parent = transform;
            spinInfoView.transform.localScale = Vector3.one;
            spinInfoView.transform.localPosition = Vector3.zero;

            listMessageView.Add(spinInfoView);
        }

        spinInfoView.OnOpen(value);
    }

    /// <summary>
    /// 获取奖励弹窗
    /// </summary>
    /// <param name="value">Value.</param>
    private void OnShowGetFishStarView(params object[] value)
    {
        if (getFishStarView == null)
        {
            // Same create-once pattern, using the GetFishStarView prefab.
            getFishStarView = Instantiate(ResourceManager.Load<GetFishStarView>("Prefab/Game/UI/View/GetFishStarView"));
            getFishStarView.transform.parent = transform;
            getFishStarView.transform.localScale = Vector3.one;
            getFishStarView.transform.localPosition = Vector3.zero;

            listMessageView.Add(getFishStarView);
        }

        getFishStarView.OnOpen(value);
    }

    /// <summary>
    /// 显示海鸥界面
    /// </summary>
    /// <param name="value">Value.</param>
    private void OnShowSeagullInfoView(params object[] value)
    {
        if (seagullInfoView == null)
        {
            // Same create-once pattern, using the SeagullInfoView prefab.
            seagullInfoView = Instantiate(ResourceManager.Load<SeagullInfoView>("Prefab/Game/UI/View/SeagullInfoView"));
            seagullInfoView.transform.parent = transform;
            seagullInfoView.transform.localScale = Vector3.one;
            seagullInfoView.transform.localPosition = Vector3.zero;

            listMessageView.Add(seagullInfoView);
        }

        seagullInfoView.OnOpen(value);
    }

    /// <summary>
    /// 显示道具解锁界面
    /// </summary>
    /// <param name="value">道具解锁.</param>
    private void OnShowItemUnlockInfoView(params object[] value)
    {
        if (itemUnlockInfoView == null)
        {
            // Same create-once pattern, using the ItemUnlockInfoView prefab.
            itemUnlockInfoView = Instantiate(ResourceManager.Load<ItemUnlockInfoView>("Prefab/Game/UI/View/ItemUnlockInfoView"));
            itemUnlockInfoView.transform.parent = transform;
            itemUnlockInfoView.transform.localScale = Vector3.one;
            itemUnlockInfoView.transform.localPosition = Vector3.zero;

            listMessageView.Add(itemUnlockInfoView);
        }

        itemUnlockInfoView.OnOpen(value);
    }

    /// <summary>
    /// 显示获取道具界面
    /// </summary>
    /// <param name="value">Value.</param>
    private void OnShowGetPropInfoView(params object[] value)
    {
        if (getPropInfoView == null)
        {
            // Same create-once pattern, using the GetPropInfoView prefab.
            getPropInfoView = Instantiate(ResourceManager.Load<GetPropInfoView>("Prefab/Game/UI/View/GetPropInfoView"));
            getPropInfoView.transform.parent = transform;
            getPropInfoView.transform.localScale = Vector3.one;
            getPropInfoView.transform.localPosition = Vector3.zero;

            listMessageView.Add(getPropInfoView);
        }

        getPropInfoView.OnOpen(value);
    }

    /// <summary>
    /// 关闭弹窗
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();

        PlaySoundManager.PlayButtonSound();

        // Closes every created box, so the next OnOpen starts with all boxes hidden.
        for (int i = 0; i < listMessageView.Count; i++)
        {
            listMessageView[i].OnClose();
        }
    }

    protected override void OnLanguageChange(object value)
    {

    }
}
