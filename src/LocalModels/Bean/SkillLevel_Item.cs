/*
 * Holds one skill level row: readImpl reads two ints then three local strings, createBean makes
 * blank rows and GetFilename returns data_file.
 */
using LocalModels.Bean;

namespace  LocalModels.Bean { 


/**
* @Generate model code by script
*/
public class SkillLevel_Item : LocalBean {

    public SkillLevel_Item () {
	}

    // 技能ID
    public int SkillID {get; set;}
    // 等级
    public int Level {get; set;}
    // 技能功能值
    public string FunctionValue {get; set;}
    // 升级所需金币
    public string LevelUpGold {get; set;}
    // 升级信所需的类型
    public string LevelUpType {get; set;}

	/// <summary>
	/// SkillID is read first and is the key used by SkillLevel_ItemModelImpl, so rows with the same
	/// SkillID but a different Level get the same key.
	/// </summary>
	protected override bool readImpl() {
		this.SkillID = readInt();
		this.Level = readInt();
		this.FunctionValue = readLocalString();
		this.LevelUpGold = readLocalString();
		this.LevelUpType = readLocalString();
	    return true;
	}

	public override LocalBean createBean() {
		return new SkillLevel_Item();
    }

    public override string GetFilename()
    {
        return data_file;
    }

    public static readonly string data_file = "SkillLevel_Item";

}
}
