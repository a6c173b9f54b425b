/*
 * Collects string constants that name events, so code that raises or handles an event can share
 * one identifier instead of retyping the literal. Because the fields are const, each value is
 * copied into the compiled code that uses it, so changing a value requires recompiling its users.
 */
using UnityEngine;
using LitJson;

// 这个脚本用来查找事件发送的类型 在使用的时候应该先查找一遍这里就不用自己去复制粘贴了
public class EventNameList
{
    /// <summary>
    /// Each value here is the same text as its field name, except OnTaskChange.
    /// </summary>
    public const string eEventNone = "eEventNone";//空事件
    public const string OnGoldChange = "OnGoldChange";
    public const string OnDiamondChange = "OnDiamondChange";
    public const string OnCreateFishShadow = "OnCreateFishShadow";
    public const string OnCreateShoalOfFish = "OnCreateShoalOfFish";
    public const string OnFishingNumberChange = "OnFishingNumberChange";
    public const string OnViewClose = "OnViewClose";
    public const string OnShipLevelUp = "OnShipLevelUp";
    public const string OnMapLevelUp = "OnMapLevelUp";
    public const string OnGetBox = "OnGetBox";
    public const string OnCrewUnLock = "OnCrewUnLock";
    public const string OnTouchEvent = "OnTouchEvent";
    public const string OnShowGroupItemInfo = "OnShowGroupItemInfo";
    public const string OnItemNumChange = "OnItemNumChange";
    public const string OnItemEquipStateChange = "OnItemEquipStateChange";
    public const string OnItemEquipChange = "OnItemEquipChange";
    public const string OnItemUnlock = "OnItemUnlock";
    /// <summary>
    /// The value differs from the field name, so anything matching by string must use
    /// "OnTaskIDChange", not "OnTaskChange".
    /// </summary>
    public const string OnTaskChange = "OnTaskIDChange";
    public const string OnViewVideoCallBack = "OnViewVideoCallBack";
    public const string OnEarningTimeChange = "OnEarningTimeChange";
    public const string OnNowFishExpChange = "OnNowFishExpChange";
    public const string GetFishStar = "GetFishStar";
    public const string CrewVideo = "CrewVideo";
    public const string OnTouchStart = "OnTouchStart";
    public const string GameTimer = "GameTimer";
    public const string GameBoxItemOpenTime = "GameBoxItemOpenTime";
    public const string PropNumChange = "PropNumChange";
    public const string OnLanguageChagne = "OnLanguageChagne";
}
