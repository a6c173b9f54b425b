/*
 * A message box for the current task. OnOpen fetches the task from TaskDataModule, fills the
 * title, description, reward, index and progress, and subscribes to GameKeys.OnTaskIDChange;
 * OnClose removes that subscription. Claiming pays the reward only when progress has reached the
 * requirement and the task is not yet complete, then marks it complete and logs it. The box closes
 * on every claim click, paid or not.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskInfoView : MessageBoxBase
{
    private Text lblTaskIndex;
    private Text lblTitle;
    private Text lblDes;
    private Slider sldTask;
    private Text lblRewardValue;
    private Image picRewardGoldIcon;
    private Button btnClaim;
    /// <summary>
    /// Captured in OnOpen; OnTaskChange and the claim handler both work on this same object.
    /// </summary>
    private TaskDataItem taskData;

    public TaskInfoView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.TaskInfo;
        lblTaskIndex = GameTools.FindComponent<Text>(transform, "GameObject/Root/picTaskIndexBg/picTaskIndexBg/lblTaskIndex");
        lblTitle = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblTitle");
        lblDes = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblDes");
        lblRewardValue = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblRewardValue");
        sldTask = GameTools.FindComponent<Slider>(transform, "GameObject/Root/Slider");
        picRewardGoldIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picRewardGoldIcon");
        btnClaim = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnClaim");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnClaim.onClick.AddListener(OnBtnClaimClick);
    }

    protected override void CancelEvent()
    {
        base.CancelEvent();
        btnClaim.onClick.RemoveAllListeners();
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        EventDispatcher.Instance.AddListenerTrigger(GameKeys.OnTaskIDChange, OnTaskChange);
        taskData = Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>().GetNowTaskData();
        lblDes.text = LanguageManager.ToString(taskData.Data.Des);
        lblRewardValue.text = string.Format("Reward:{0}", taskData.Data.Reward);
        picRewardGoldIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + GameTools.GetIconNameByRewardType(taskData.TaskRewardType));
        lblTaskIndex.text = string.Format("#{0}", Singletons<PlayerInfo>.Instance.NowTaskID);
        // The float cast makes this a real division: progress 3 of 10 gives 0.3.
        sldTask.value = (float)taskData.NowProgress / taskData.Data.TaskRequired;
        lblTitle.text = LanguageManager.ToString(taskData.Data.Name);
        // Enabled only once progress reaches the requirement; OnTaskChange does not update this.
        btnClaim.interactable = taskData.NowProgress >= taskData.Data.TaskRequired;
    }

	public override void OnClose()
    {
        base.OnClose();
        EventDispatcher.Instance.RemoveListenerTrigger(GameKeys.OnTaskIDChange, OnTaskChange);
    }

    private void OnBtnClaimClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Checking progress and IsComplete again means the reward is paid at most once for this
        // task.
        if (taskData.NowProgress >= taskData.Data.TaskRequired && taskData.IsComplete == false)
        {
            GameTools.SetValueByRewardType(taskData.TaskRewardType, taskData.RewardValue, TipType.Main);
            taskData.IsComplete = true;
            SDKManager.LogQuest(taskData.Data.ID, QuestStatus.START, ZALBEDORPoint.TaskCompleteCount);
            SDKManager.LogByFlurry(ZALBEDORPoint.TaskCompleteCount, taskData.Data.ID.ToString());
            SDKManager.LogByBranch(ZALBEDORPoint.TaskCompleteCount, taskData.Data.ID.ToString());
        }
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }

    private void OnTaskChange(object value)
    {
        if (taskData != null)
        {
            // Updates only the slider, and reads the task captured in OnOpen.
            sldTask.value = (float)taskData.NowProgress / taskData.Data.TaskRequired;
        }
    }

    protected override void OnLanguageChagne(object value)
    {
    }
}
