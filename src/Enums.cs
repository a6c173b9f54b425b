/// <summary>
/// The project's enums. Values cast from data tables or saved ints keep the numbers given here.
/// </summary>
public enum RSEventType
{
    eUIEvent,
    eTriggerEvent,
}

/// <summary>
/// Cast from TaskList_mission.RewardType and from the saved "GameBoxList" ints. NONE lets
/// NumericalFormula pick a box type.
/// </summary>
public enum RewardType
{
    NONE = -1,
    Gold = 0,
    Diamond = 1,
    Item = 2,
}

/// <summary>
/// Cast from Fish_Item.FishType.
/// </summary>
public enum FishType
{
    Normar = 0,
    Special = 1,
    Boss = 2,
}

/// <summary>
/// Cast from LevelUp_Item.LevelUpType.
/// </summary>
public enum LevelUpType
{
    Crew = 0,
    Skill = 1,
    Item = 2,
}

/// <summary>
/// Cast from TaskList_mission.TaskType.
/// </summary>
public enum TaskType
{
    CatchFish = 0,
    LevelUpMap = 1,
    LevelUpShip = 2,
    CrewCount = 3,
    LevelUpSkill = 4,
    Spin = 5,
}

/// <summary>
/// Cast from PropList_Item.Type. 1-3 are the ids PropView draws; Video is the prop got by an ad.
/// </summary>
public enum PropItemType
{
    CrazyFishing = 1,
    EnlargeTouchRound = 2,
    GoldenSea = 3,
    Video = 4,
}

/// <summary>
/// Which TweenElement call starts a tweener. _none tweens are played only by direct calls;
/// _onOpen tweens also play forward each time their object is shown.
/// </summary>
public enum TweentriggerType
{
    _none = 0,
    _onOpen = 1,
    _selected = 2,
}

public enum LeisureTimeGuidanceType
{
    NONE = 0,
    BtnMap,
    BtnTurntable,
    ItemGridBox,
    DiamondGridBox,
    LevelUpCrew,
    LevelUpSkill,
}

/// <summary>
/// Saved as an int under "NowLanguage" (default 1 = English) and cast from
/// Language_Config.EnumIndex. Numbered in the column order of Language_Item.
/// </summary>
public enum LanguageType
{
    English = 1,
    Chinese = 2,
    Traditionalchinese = 3,
    French = 4,
    German = 5,
    Japanese = 6,
}

public enum GridType
{
    Box,
    Crew,
    Spin,
    FishStar,
}

public enum TipType
{
    Normar,
    RushTime,
    Main,
}

public enum MessageBoxViewType
{
    CrewInfo,
    BoxInfo,
    TaskInfo,
    SpinInfo,
    FishStar,
    Seagull,
    ItemUnLock,
    GetPropInfoView,
}

/// <summary>
/// UI guides show their own objects; MessageBox guides use the shared box with a title and text.
/// </summary>
public enum GuideType
{
    UI = 0,
    MessageBox = 1,
}

public enum TouchType
{
    Fish,
    Box,
    BossFish,
    Seagull,
}

public enum VideoCallBack
{
    Reward,
}

/// <summary>
/// The rewarded-ad ids passed to SDKManager.ShowRewardAd.
/// </summary>
public enum VedioEvent
{
    OfflineCheck = 10001,
    OfflineInterstitialCheck = 10002,
    Gem = 10003,
    Coin = 10004,
    Luck = 10005,
    DailyStage = 10006,
    DailyStageExtra = 10007,
    Seagull = 10008,
    Gift = 10009,
    Boss = 10010,
    BossSkip = 10011,
    Skill = 10012,
}
