/*
 * Represents one prop list row of five values, filled by readImpl and created through createBean
 * for the data named in data_file.
 */
using LocalModels.Bean;

namespace  LocalModels.Bean { 


/**
* @Generate model code by script
*/
public class PropList_Item : LocalBean {

    public PropList_Item () {
	}

    // id
    public int Id {get; set;}
    // 名称
    public int Name {get; set;}
    // 图标
    public string Icon {get; set;}
    // 描述
    public int Des {get; set;}
    // 类型
    public int Type {get; set;}

	/// <summary>
	/// Name and Des are read as ints and only Icon is a string, so these reads must keep this exact
	/// sequence.
	/// </summary>
	protected override bool readImpl() {
		this.Id = readInt();
		this.Name = readInt();
		this.Icon = readLocalString();
		this.Des = readInt();
		this.Type = readInt();
	    return true;
	}

	public override LocalBean createBean() {
		return new PropList_Item();
    }

    public override string GetFilename()
    {
        return data_file;
    }

    public static readonly string data_file = "PropList_Item";

}
}
