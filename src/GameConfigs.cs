using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 配置信息类
/// </summary>
public class GameConfigs
{
    #region 路径
    /// <summary>
    /// Paths are relative to a Resources folder and end with '/', because callers append the asset
    /// name directly.
    /// </summary>
    public const string ResourcesPath_Effect = "Prefab/Game/Effect/";
    public const string ResourcesPath_UIView = "Prefab/Game/UI/View/";
    public const string ResourcesPath_UIItem = "Prefab/Game/UI/Item/";
    public const string ResourcesPath_Box = "Prefab/Game/Box/";
    public const string ResourcesPath_Music = "Music/";
    public const string ResourcesPath_Texture = "Texture/";
    public const string ResourcesPath_Prefab_Fish = "Prefab/Game/Fish/";
    public const string ResourcesPath_Prefab_Ship = "Prefab/Game/Ship/";

    /// <summary>
    /// 钻石不足提示
    /// </summary>
    public static string Tip_LackOfDiamonds = "Lack of diamonds";

    /// <summary>
    /// 转盘颜色
    /// </summary>
    public static List<Color> TurntableColorList = new List<Color> { GameTools.HexToColor("FF7900FF"), GameTools.HexToColor("00FF4BFF"), GameTools.HexToColor("DB00FFFF"), GameTools.HexToColor("FF0000FF"),
                GameTools.HexToColor("00FFFFFF"), GameTools.HexToColor("F0FF00FF"), GameTools.HexToColor("91FF00FF"), GameTools.HexToColor("FF0064FF")
        };

    #endregion
    #region 通用配置
    public const int SeagullCD = 40;
    /// <summary>
    /// 转盘数量
    /// </summary>
    public const int TurntableCount = 9;

    /// <summary>
    /// 转盘奖励钻石数量
    /// </summary>
    public const int TurntableRewardDiamond = 5;

    /// <summary>
    /// 快
    /// </summary>
    public const float speed_Fast = 4;

    /// <summary>
    /// 中速
    /// </summary>
    public const float speed_Medium = 3;

    /// <summary>
    /// 慢
    /// </summary>
    public const float speed_Slow = 1.5f;
    /// <summary>
    /// 匣子速度
    /// </summary>
    public const float box_Speed = 2f;
    #endregion
    #region 箱子
    /// <summary>
    /// 箱子普通金币数量
    /// </summary>
    public const double BoxNormalGoldNum = 200;
    #endregion

    #region 自动钓鱼/渔船
    /// <summary>
    /// 自动钓鱼数量
    /// </summary>
    public const int NormalFishAllCount = 20;
    /// <summary>
    /// 自动钓鱼速度 1秒XX条
    /// </summary>
    public const int NormalAutoFishingSpeed = 4;

    /// <summary>
    /// 自动钓鱼概率
    /// </summary>
    public const float NormalAutoFishingProbability = 0.3f;
    /// <summary>
    /// 渔船离线基础收益
    /// </summary>
    public const double NormalOffLineGold = 0;
    #endregion
    #region 刷新鱼群/QTE怪物
    /// <summary>
    /// 普通鱼群数量
    /// </summary>
    public const int NormalShoalOfFishNumber = 150;
    /// <summary>
    /// 1分钟刷新鱼群多少次 倍数
    /// </summary>
    public const float RefreshShoalOfFishTime = 40;

    /// <summary>
    /// 1分钟刷新精英怪物多少次 倍数
    /// </summary>
    public const float RefreshSpecialFishTime = 30;


    /// <summary>
    /// 刷新精英怪物概率
    /// </summary>
    public const float RefreshSpercialFishProbability = 0.5f;

    /// <summary>
    /// QTE 普通攻击伤害
    /// </summary>
    public const float NormalAttack = 10;
    #endregion

    #region 匣子
    /// <summary>
    /// 刷新匣子时间间隔 秒
    /// </summary>
    public const float RefreshBoxTime = 35;

    /// <summary>
    ///刷新匣子概率
    /// </summary>
    public const float RefreshBoxProbability = 0.7f;
    #endregion

    #region 钓鱼本地数据
    /// <summary>
    /// 奖励鱼数量下限
    /// </summary>
    public const int MinAddFishBody = 0;

    /// <summary>
    ///奖励鱼数量上限
    /// </summary>
    public const int MaxAddFishBody = 3;
    #endregion
    #region 离线时长
    /// <summary>
    /// 最大离线时间 3600 s
    /// </summary>
    public const int MaxOffLineTime = 3600;

    #endregion

    #region 引导
    /// <summary>
    /// 摇杆引导CD
    /// </summary>
    public const int LeisureTimeGuidanceCD = 30;

    /// <summary>
    /// 钻石箱子引导CD
    /// </summary>
    public const int RefreshDiamondBoxCD = 180;

    /// <summary>
    ///空闲状态下刷新鱼群CD
    /// </summary>
    public const int IdleRefreshShoalOfFishTimeCD = 10;
    #endregion

    #region 插屏广告
    /// <summary>
    /// These ad settings are static fields, not constants, so they can change at runtime.
    /// InterstitialTime starts at 30 from LeisureTimeGuidanceCD, and NoOptInterstitialTime starts
    /// at 20 from NormalFishAllCount.
    /// </summary>
    public static bool IsOpenInterstitialAd = true;
    /// <summary>
    /// 插屏时间间隔
    /// </summary>
    public static int InterstitialTime = LeisureTimeGuidanceCD;

    /// <summary>
    ///没有搓摇出现插屏时间
    /// </summary>
    public static int NoOptInterstitialTime = NormalFishAllCount;

    /// <summary>
    ///地图ID出现插屏时间
    /// </summary>
    public static int InterstitialMapLevel = 2;
    #endregion

    /// <summary>
    /// Bounds of a diamond reward range. Keep Min no greater than Max.
    /// </summary>
    public static int RewardDiamon_Interal_Min = 1;
    public static int RewardDiamon_Interal_Max = 3;

}
