/*
 * Represents one turntable row of six values filled by readImpl, with createBean making blank rows
 * and GetFilename naming the data through data_file.
 */
using LocalModels.Bean;

namespace  LocalModels.Bean { 


/**
* @Generate model code by script
*/
public class TurntableConfig_Item : LocalBean {

    public TurntableConfig_Item () {
	}

    // 编号
    public int Id {get; set;}
    // 名称
    public string Name {get; set;}
    // 图标
    public string Icon {get; set;}
    // 抽奖倍数
    public int MultiplyNum {get; set;}
    // 钻石数量
    public int DiamondNum {get; set;}
    // 说明文本
    public string Note {get; set;}

	/// <summary>
	/// Strings and ints alternate in pairs here, so reordering any call shifts every later value;
	/// Id, read first, is the key used by TurntableConfig_ItemModelImpl.
	/// </summary>
	protected override bool readImpl() {
		this.Id = readInt();
		this.Name = readLocalString();
		this.Icon = readLocalString();
		this.MultiplyNum = readInt();
		this.DiamondNum = readInt();
		this.Note = readLocalString();
	    return true;
	}

	public override LocalBean createBean() {
		return new TurntableConfig_Item();
    }

    public override string GetFilename()
    {
        return data_file;
    }

    public static readonly string data_file = "TurntableConfig_Item";

}
}
