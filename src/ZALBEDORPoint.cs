/// <summary>
/// ZALBEDOR data point.All custom events are defined here.
/// </summary>
public static class ZALBEDORPoint   {
    // 插屏
    public const string ShowInterstitial_GetReward_NoInput = "ShowInterstitial_GetReward_NoInput";
    /// <summary>
    /// Keys come in pairs: a GetReward key and a GetRewardSuccessfully key, one pair for NoInput
    /// and one for MoreTime. Each value equals its field name, and being const, the strings are
    /// compiled into every place that uses them.
    /// </summary>
    public const string ShowInterstitial_GetRewardSuccessfully_NoInput = "ShowInterstitial_GetRewardSuccessfully_NoInput";

    public const string ShowInterstitial_GetReward_MoreTime = "ShowInterstitial_GetReward_MoreTime";
    public const string ShowInterstitial_GetRewardSuccessfully_MoreTime = "ShowInterstitial_GetRewardSuccessfully_MoreTime";

	/// <summary>
	/// From here most keys are plain static string fields rather than const, so any code can
	/// reassign them at runtime. They also cannot serve as switch case labels or attribute
	/// arguments.
	/// </summary>
	public static string MapLevel =	"MapLevel";  //岛屿解锁次数
    public static string SkillLevelUpCount = "SkillLevelUpCount"; //技能升级次数
    public static string CrewLevelUpCount =	"CrewLevelUpCount";	//船员升级次数
    public static string CrewUnLockCount = "CrewUnLockCount";	//船员解锁次数
    public static string EquipItemCount = "EquipItemCount";  //装备道具数量 
    public static string ItemLevelUpCount  = "ItemLevelUpCount"; //道具升级次数
    public static string TaskCompleteCount	= "TaskCompleteCount";	//任务完成次数
    public static string AddDianmondNum	= "AddDianmondNum"; //钻石获得情况
    public static string ConsumeDiamondNum	= "ConsumeDiamondNum"; //钻石消耗情况
    public static string GoldBoxShowCount	= "GoldBoxShowCount";	//金币宝箱出现次数
    public static string GoldBoxGetCount	= "GoldBoxGetCount"; //金币宝箱获取次数
    /// <summary>
    /// Unlike most keys, this value differs from the field name: the string has an AD_ prefix and a
    /// different word order. Searching recorded event names therefore needs the value, not the
    /// field name. The same holds for the ad keys of the diamond box and turntable below.
    /// </summary>
    public static string GoldBoxClickADCount = "AD_GoldBoxClickCount"; //点击金币宝箱广告按钮次数
    public static string GoldBoxADSuccessCount = "AD_GoldBoxSuccessCount"; //成功领取金币宝箱奖励次数
    public static string DiamondBoxShowCount = "DiamondBoxShowCount"; //钻石宝箱出现次数
    public static string DiamondBoxGetCount = "DiamondBoxGetCount"; //钻石宝箱获取次数
    public static string DiamondBoxClickADCount	= "AD_DiamondBoxClickCount"; //点击钻石宝箱广告次数
    public static string DiamondBoxADSuccessCount = "AD_DiamondBoxSuccessCount"; //成功领取钻石宝箱奖励次数
    public static string ItemBoxShowCount = "ItemBoxShowCount"; //道具宝箱出现次数
    public static string ItemBoxGetCount = "ItemBoxGetCount"; //道具宝箱获取次数
    public static string AD_ItemBoxClickCount = "AD_ItemBoxClickCount"; //点击道具宝箱广告次数
    public static string AD_ItemBoxSuccessCount	= "AD_ItemBoxSuccessCount"; //成功领取道具宝箱奖励次数
    /// <summary>
    /// These const item skill keys, with the two AD_itemskill keys after them, have no inline
    /// notes; each value matches its field name.
    /// </summary>
    public const string itemskill = "itemskill";
    public const string itemskill1 = "itemskill1";
    public const string itemskill2 = "itemskill2";
    public const string itemskill3 = "itemskill3";
    public const string AD_itemskillCount = "AD_itemskillCount";
    public const string AD_itemskillSuccess = "AD_itemskillSuccess";
    
    /// <summary>
    /// The seagull field names start in lower case; their values still equal the names.
    /// </summary>
    public static string seagullShowCount = "seagullShowCount"; //海鸥出现次数
    public static string seagullGetCount = "seagullGetCount"; //海鸥领取次数 

    public static string AD_seagullClickCount = "AD_seagullClickCount"; //点击海鸥广告按钮次数
    public static string AD_seagullSuccessCount = "AD_seagullSuccessCount"; //道具海鸥广告领取次数
    public static string TurntableClickADCount = "AD_TurntableClickCount"; //点击转盘广告次数
    public static string TurntableADSuccessCount = "AD_TurntableSuccessCount"; //成功领取转盘奖励次数
    public static string AD_CrewlvlupClickCount	=	"AD_CrewlvlupClickCount";	//点击Crewlvlup广告按钮次数


    public static string AD_CrewlvlupSuccessCount = "AD_CrewlvlupSuccessCount";	//Crewlvlup广告点击次数
    public static string AD_OfflineClickCount = "AD_OfflineClickCount";	//点击offline广告按钮次数
    public static string AD_OfflineSuccessCount = "AD_OfflineSuccessCount";	//offline广告点击次数
    public static string RestartCount = "RestartCount";		//游戏重启次数
    public static string Gamestart = "Gamestart";		//游戏启动次数
    public static string AD_BOSSfishClickCount = "AD_BOSSfishClickCount";	//点击BOSSfish广告按钮次数
    public static string AD_BOSSfishSuccessCount = "AD_BOSSfishSuccessCount"; //BOSSfish广告点击次数
    public static string AD_SkipClickCount = "AD_SkipClickCount"; //点击跳过广告按钮次数
    public static string AD_SkipSuccessCount = "AD_SkipSuccessCount";	//跳过广告点击次数
    public static string ItemgainCount = "ItemgainCount";		//道具获得次数
    public static string Mapmaxnum = "Mapmaxnum";		//当前最大的岛屿数量 
    public static string Skilledgenum = "Skilledgenum";		//当前等级最大的技能数量
    public static string NooperationguideCount = "NooperationguideCount";	//开始无操作引导次数
    public static string ShipmaxCount	= "ShipmaxCount";	//船当前最大解锁数量
    public static string BOSSappearCount = "BOSSappearCount";		//BOSS出现次数
    public static string BOSSdeadCount = "BOSSdeadCount";		//BOSS死亡次数

    /// <summary>
    /// The last two keys are mutable static fields too. Their values match the names, which are
    /// cased differently from the ShowInterstitial constants at the top.
    /// </summary>
    public static string Show_interstitial_request = "Show_interstitial_request" ;
    public static string Show_interstitial = "Show_interstitial" ;
}
