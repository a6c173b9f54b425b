/*
 * Represents one skill list row of seven values read by readImpl, with createBean and GetFilename
 * serving generic loading code through data_file.
 */
using LocalModels.Bean;

namespace  LocalModels.Bean { 


/**
* @Generate model code by script
*/
public class SkillList_Item : LocalBean {

    public SkillList_Item () {
	}

    // 技能编号
    public int SkillID {get; set;}
    // 功能ID
    public string FunctionID {get; set;}
    // 名称
    public int Name {get; set;}
    // 描述
    public int Des {get; set;}
    // 描述值
    public string DesValue {get; set;}
    // 图标
    public string Icon {get; set;}
    // 底色
    public string BgColor {get; set;}

	/// <summary>
	/// FunctionID and DesValue are strings while Name and Des are ints; the seven reads must keep
	/// this order so each value lands in its own property.
	/// </summary>
	protected override bool readImpl() {
		this.SkillID = readInt();
		this.FunctionID = readLocalString();
		this.Name = readInt();
		this.Des = readInt();
		this.DesValue = readLocalString();
		this.Icon = readLocalString();
		this.BgColor = readLocalString();
	    return true;
	}

	public override LocalBean createBean() {
		return new SkillList_Item();
    }

    public override string GetFilename()
    {
        return data_file;
    }

    public static readonly string data_file = "SkillList_Item";

}
}
