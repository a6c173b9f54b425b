/*
 * Represents one map row, filled from table data by readImpl in eleven sequential reads.
 * createBean yields blank instances for further rows. GetFilename names the data source through
 * the shared data_file constant.
 */
using LocalModels.Bean;

namespace  LocalModels.Bean { 


/**
* @Generate model code by script
*/
public class Map_Item : LocalBean {

    public Map_Item () {
	}

    // ID
    public int ID {get; set;}
    // 地图级别
    public int MapLevel {get; set;}
    // 开启需要的领取次数
    public string OpenSend {get; set;}
    // 鱼的等级
    public int FishLevel {get; set;}
    // BOSS鱼的等级
    public int BossFishLevel {get; set;}
    // BOSS鱼的出场机率
    public int BossFishPreposition {get; set;}
    // 兑换鱼的等级
    public int SpecialFishLevel {get; set;}
    // 名称
    public int Name {get; set;}
    // 开启需要船员等级
    public int OpenCrewID {get; set;}
    // 钻石广告机率
    public string DiamondRound {get; set;}
    // 背景色
    public string BGColor {get; set;}

	/// <summary>
	/// The reads are sequential, so this order must match the record layout; swapping two lines
	/// would put MapLevel's value into ID. Name is read as an int, not text, and true is returned
	/// once BGColor is read.
	/// </summary>
	protected override bool readImpl() {
		this.ID = readInt();
		this.MapLevel = readInt();
		this.OpenSend = readLocalString();
		this.FishLevel = readInt();
		this.BossFishLevel = readInt();
		this.BossFishPreposition = readInt();
		this.SpecialFishLevel = readInt();
		this.Name = readInt();
		this.OpenCrewID = readInt();
		this.DiamondRound = readLocalString();
		this.BGColor = readLocalString();
	    return true;
	}

	public override LocalBean createBean() {
		return new Map_Item();
    }

    public override string GetFilename()
    {
        return data_file;
    }

    public static readonly string data_file = "Map_Item";

}
}
