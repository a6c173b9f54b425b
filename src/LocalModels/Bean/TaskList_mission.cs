/*
 * Holds one task row of seven values read in sequence by readImpl, with createBean for new rows
 * and GetFilename returning data_file.
 */
using LocalModels.Bean;

namespace  LocalModels.Bean { 


/**
* @Generate model code by script
*/
public class TaskList_mission : LocalBean {

    public TaskList_mission () {
	}

    // ID
    public int ID {get; set;}
    // 任务类型
    public int TaskType {get; set;}
    // 任务要求
    public int TaskRequired {get; set;}
    // 奖励值
    public string Reward {get; set;}
    // 奖励类型
    public int RewardType {get; set;}
    // 描述
    public int Des {get; set;}
    // 名称
    public int Name {get; set;}

	/// <summary>
	/// Reward is the only string among the seven values; ID comes first and is the key
	/// TaskList_missionModelImpl uses for each row.
	/// </summary>
	protected override bool readImpl() {
		this.ID = readInt();
		this.TaskType = readInt();
		this.TaskRequired = readInt();
		this.Reward = readLocalString();
		this.RewardType = readInt();
		this.Des = readInt();
		this.Name = readInt();
	    return true;
	}

	public override LocalBean createBean() {
		return new TaskList_mission();
    }

    public override string GetFilename()
    {
        return data_file;
    }

    public static readonly string data_file = "TaskList_mission";

}
}
