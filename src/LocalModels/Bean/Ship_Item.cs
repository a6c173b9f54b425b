/*
 * Represents one ship row filled by readImpl from ten sequential reads. createBean produces blank
 * instances and GetFilename reports the shared data_file name.
 */
using LocalModels.Bean;

namespace  LocalModels.Bean { 


/**
* @Generate model code by script
*/
public class Ship_Item : LocalBean {

    public Ship_Item () {
	}

    // ID
    public int ID {get; set;}
    // 船只等级
    public int Level {get; set;}
    // 名称
    public string Name {get; set;}
    // 描述
    public string Des {get; set;}
    // 预制体名称
    public string PrefabName {get; set;}
    // 动画名称
    public string Animation {get; set;}
    // 相机距离
    public float CameraDistance {get; set;}
    // 升级消耗
    public string LevelUpConsume {get; set;}
    // 开启技能ID
    public string OpenSkillID {get; set;}
    // 该船开启鱼竿的数量
    public int RodNum {get; set;}

	/// <summary>
	/// Six strings, three ints and one float are read; CameraDistance is the only readFloat call,
	/// so moving it or changing its type would shift every later value into the wrong property.
	/// Returns true after RodNum, the last value.
	/// </summary>
	protected override bool readImpl() {
		this.ID = readInt();
		this.Level = readInt();
		this.Name = readLocalString();
		this.Des = readLocalString();
		this.PrefabName = readLocalString();
		this.Animation = readLocalString();
		this.CameraDistance = readFloat();
		this.LevelUpConsume = readLocalString();
		this.OpenSkillID = readLocalString();
		this.RodNum = readInt();
	    return true;
	}

	public override LocalBean createBean() {
		return new Ship_Item();
    }

    public override string GetFilename()
    {
        return data_file;
    }

    public static readonly string data_file = "Ship_Item";

}
}
