/*
 * Holds the four integer settings of this config table, read in order by readImpl, while
 * createBean and GetFilename let generic loading code make instances and find the data named by
 * data_file.
 */
using LocalModels.Bean;

namespace  LocalModels.Bean { 


/**
* @Generate model code by script
*/
public class PropConfig_Item : LocalBean {

    public PropConfig_Item () {
	}

    // 视频最大次数
    public int VideoCount {get; set;}
    // 扩大范围
    public int EnlargeTouchRound {get; set;}
    // 金海
    public int GoldenSea {get; set;}
    // 疯狂捕猎
    public int CrazyFishing {get; set;}

	/// <summary>
	/// VideoCount is read first and is also the lookup key chosen in PropConfig_ItemModelImpl.
	/// </summary>
	protected override bool readImpl() {
		this.VideoCount = readInt();
		this.EnlargeTouchRound = readInt();
		this.GoldenSea = readInt();
		this.CrazyFishing = readInt();
	    return true;
	}

	public override LocalBean createBean() {
		return new PropConfig_Item();
    }

    public override string GetFilename()
    {
        return data_file;
    }

    public static readonly string data_file = "PropConfig_Item";

}
}
