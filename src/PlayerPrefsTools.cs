/*
 * Wraps Unity PlayerPrefs with typed setters and getters and holds the key strings the game saves
 * data under. Ints, floats and strings map directly, bools are saved as 1 or 0 ints, and doubles
 * as invariant-culture strings, so each value must be read back with the getter of the same kind.
 */
using System.Globalization;
using UnityEngine;
/// <summary>
/// Static and stateless: every call goes straight to PlayerPrefs, which Unity writes to disk on
/// PlayerPrefs.Save or when the application quits.
/// </summary>
public static class PlayerPrefsTools
{
    //第一种 使用自己自带 相当于 字符串>存储(Key)>获取(value ,key)>使用(value)>删除(key)

    //设置 typePrefs -类型 
    #region 钓鱼Key

    public static void SetData(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
    public static void SetData(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
    public static void SetData(string key, float value)
    {
        // PlayerPrefs floats are single precision and keep only about seven significant digits, so
        // large amounts such as gold totals belong in the double overload.
        PlayerPrefs.SetFloat(key, value);
    }
    public static void SetData(string key, double value)
    {
        // Doubles are stored as strings because PlayerPrefs only holds int, float and string, with a
        // decimal point on every device. Read them back with GetDouble, not GetFloat.
        PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }
    public static void SetData(string key, bool value)
    {
        // true is stored as 1 and false as 0; GetBool treats only 1 as true.
        PlayerPrefs.SetInt(key, value == true ? 1 : 0);
    }

    #endregion

    //1.1获取(可以参照GameData类中自己定义的 )

    public static string GetString(string key, string defaultValue = "")
    {
        // Returns defaultValue when the key has never been saved.
        return PlayerPrefs.GetString(key, defaultValue);
    }
    public static int GetInt(string key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }
    public static float GetFloat(string key, float defaultValue = 0)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }
    public static double GetDouble(string key, double defaultValue = 0.0)
    {
        // The default is formatted first, so a missing key parses back to defaultValue, e.g. 2.5
        // becomes the text 2.5 and returns 2.5.
        string value = PlayerPrefs.GetString(key, defaultValue.ToString(CultureInfo.InvariantCulture));
        // A key saved as an empty string reads as 0, not as defaultValue.
        if (string.IsNullOrEmpty(value))
        {
            return 0;
        }
        // Parsing uses the invariant culture to match SetData; stored text that is not a number,
        // such as a comma decimal or a value written with another SetString call, makes
        // double.Parse throw a FormatException.
        return double.Parse(value, CultureInfo.InvariantCulture);
    }
    public static bool GetBool(string key, bool defaultValue = false)
    {
        // A missing key gives defaultValue; a stored key counts as true only when its int is
        // exactly 1, so a stored 2 reads as false.
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key) == 1 ? true : false;
        }
        return defaultValue;
    }

    //1.2查找是否存储了

    public static bool HasKey( string key )
    {
        // True when anything has been saved under key, whatever its type.
        return PlayerPrefs.HasKey( key );
    }
    #region 钓鱼 key

    //音乐相关
    public const string Option_Sound = "Option_Sound_";
    //声音相关
    public const string Option_Music = "Option_Music_";
    //音量；
    public const string Option_Volume = "Option_Volume";
    //多语言
    public const string NowLanguage = "NowLanguage";
    //道具数据
    public const string PropDataItem = "PropDataItem_";
    //视频领取奖励次没数
    public const string GetPropVideoCount = "GetPropVideoCount_";
    //已经解锁最大地图ID
    public const string MaxMapLevel = "MaxMapLevel_";
    //船员数据
    public const string CrewData = "CrewData_";
    //渔船技能数据
    public const string SkillData = "SkillData_";
    //船的当前饥饿度和hp
    public const string ItemData = "ItemData_";
    //任务数据
    public const string TaskData = "TaskData_";
    //钻石数据
    public const string FishData = "FishData_";
    //上次退出时间
    public const string Application_Quit_Time = "Application_Quit_Time_";

    //-----------------------------------玩家信息---------------------------//

    //金币
    public const string PlayerInfo_Gold = "PlayerInfo_Gold_";

    //钻石
    public const string PlayerInfo_Diamond = "PlayerInfo_Diamond_";

    //增加钓鱼按下金币
    public const string PlayerInfo_AddFishingGold = "PlayerInfo_AddFishingGold_";


    //增加可钓鱼数量
    public const string PlayerInfo_AddFishNumber = "PlayerInfo_AddFishNumber_";


    //增加自动钓鱼速度
    public const string PlayerInfo_AddAutoFishingSpeed = "PlayerInfo_AddAutoFishingSpeed_";

    //增加自动钓鱼概率
    public const string PlayerInfo_AddAutoFishingProbability = "PlayerInfo_AddAutoFishingProbability_";

    //增加渔船离线金币
    public const string PlayerInfo_AddOffLineGold = "PlayerInfo_AddOffLineGold_";

    //增加漂流匣子金币
    public const string PlayerInfo_AddDriftBoxGold = "PlayerInfo_AddDriftBoxGold_";

    //增加鱼群出现概率
    public const string PlayerInfo_AddShoalOfFishNumber = "PlayerInfo_AddShoalOfFishNumber_";

    //增加鱼群刷新出现概率
    public const string PlayerInfo_AddRefreshShoalOfFish = "PlayerInfo_AddRefreshShoalOfFish_";

    //增加金币倍数
    public const string PlayerInfo_AddAllGoldReward = "PlayerInfo_AddAllGoldReward_";

    //增加刷新精英怪物时间
    public const string PlayerInfo_RefreshSpecialFishTime = "PlayerInfo_RefreshSpecialFishTime_";

    //增加精英怪物出现概率
    public const string PlayerInfo_AddRefreshSpercialFish = "PlayerInfo_AddRefreshSpercialFish_";

    //增加精英怪物出现价格提高
    public const string PlayerInfo_AddSpercialFishProbability = "PlayerInfo_AddSpercialFishProbability_";

    //增加精英怪物金额
    public const string PlayerInfo_AddSpercialFishPrice = "PlayerInfo_AddSpercialFishPrice_";

    //增加伤害
    public const string PlayerInfo_AddAttack = "PlayerInfo_AddAttack_";
    //增加boss伤害
    public const string PlayerInfo_AddBossFishPrice = "PlayerInfo_AddBossFishPrice_";

    //增加漂流匣子价格
    public const string PlayerInfo_AddRefreshBoxProbability = "PlayerInfo_AddRefreshBoxProbability_";

    //增加漂流匣子出现概率
    public const string PlayerInfo_AddRefreshBoxTime = "PlayerInfo_AddRefreshBoxTime_";

    //增加额外鱼身体
    public const string PlayerInfo_AddFishBody = "PlayerInfo_AddFishBody_";

    //最大离线存储固定化 currrentTime-endTime
    public const string PlayerInfo_MaxOffLineTime = "PlayerInfo_MaxOffLineTime";
    //每秒金币加成

    public const string PlayerInfo_SecondGold = "PlayerInfo_SecondGold_";

    //当前地图ID

    public const string PlayerInfo_NowMapLevel = "PlayerInfo_NowMapID_";

    //---------------------------------捕渔/渔船/船------------------------------------//

    //当前解锁渔船ID
    public const string NowShipLevel = "NowShipLevel_";

    //已经解锁最高渔船ID
    public const string MaxShipLevel = "MaxShipLevel_";

    //--------任务------//

    //当前任务层数
    public const string NowTaskID = "NowTaskID_";

    #region -- 转盘

    //转盘时间倒记
    public const string PlayerInfo_First_Turntable = "PlayerInfo_First_Turntable";

    //转盘奖励ID
    public const string Player_Turntable_RewardID = "Player_Turntable_RewardID";

    //化肥水插屏出现概率
    public const string EarningsMultiple = "EarningsMultiple";
    //化肥水增加赚取倍数的时间，销毁时间
    public const string EarningsMultipleTime = "EarningsMultipleTime";
    //以钓鱼多少条
    public const string FishedExp = "FishedExp";
    //当前钓鱼条数
    public const string NowFishExp = "NowFishExp";
    //收益翻倍
    public const string EarningBonus = "EarningBonus";
    //上次收益翻倍
    public const string LastEarningBonus = "LastEarningBonus";
    //经验翻倍
    public const string ExpMultiple = "ExpMultiple";
    //游戏重置次数
    public const string GameResetCount = "GameResetCount";
    //引导道具使用
    public const string GruideItem = "GruideItem";
    //上次匣子获取中的数据
    public const string GameBoxList = "GameBoxList";
    //通关奖励过海鸥
    public const string SeagullGetCount = "SeagullGetCount";

    //上次升级技能的技能ID 和试炼场最大终止关卡相同
    public const string SkilledgenumSkillID = "SkilledgenumSkillID";
    #endregion

    #endregion
}
