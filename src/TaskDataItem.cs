/*
 * Wraps one task row, with saved progress and completion keyed by the task ID. It parses the
 * reward text to a double and casts the type columns to TaskType and RewardType. Progress changes
 * are saved and announced, and marking the task complete advances the player's current task.
 */
using UnityEngine;
using LocalModels.Bean;

public class TaskDataItem : DataItemBase
{
    private TaskList_mission data;
    private double rewardValue;
    private int nowProgress;
    private TaskType taskType;
    private RewardType taskRewardType;
    private bool isComplete;

    private string progressKey = string.Empty;
    private string completeKey = string.Empty;

    public TaskDataItem(TaskList_mission data)
    {
        Data = data;

        progressKey = "TaskData_Progress_" + data.ID;
        completeKey = "TaskData_CompleteKey_" + data.ID;


        RewardValue = double.Parse(data.Reward);
        // Progress is read straight into the field, so loading neither saves nor raises
        // OnTaskIDChange.
        nowProgress = PlayerPrefsTools.GetInt(progressKey,0);
        TaskType = (TaskType)Data.TaskType;
        isComplete = PlayerPrefsTools.GetBool(completeKey, false);
        TaskRewardType = (RewardType)data.RewardType;
    }

    public TaskList_mission Data
    {
        get { return data; }
        set { data = value; }
    }

    public double RewardValue
    {
        get { return rewardValue; }
        set { rewardValue = value; }
    }

    public int NowProgress
    {
        get { return nowProgress; }
        set
        {
            nowProgress = value;
            PlayerPrefsTools.SetData(progressKey, nowProgress);
            EventDispatcher.Instance.InvokeTrigger("OnTaskIDChange", null);
        }
    }


    public TaskType TaskType
    {
        get { return taskType; }
        set { taskType = value; }
    }

    public RewardType TaskRewardType
    {
        get { return taskRewardType; }
        set { taskRewardType = value; }
    }

    public bool IsComplete
    {
        get { return isComplete; }
        set
        {
            // Any assignment, true or false, advances NowTaskID and clears progress.
            isComplete = value;
            // The task ID moves first, so the OnTaskIDChange raised by the progress reset below
            // already sees the next task.
            Singletons<PlayerInfo>.Instance.NowTaskID++;
            NowProgress = 0;
            PlayerPrefsTools.SetData(completeKey, isComplete);
        }
    }

}
