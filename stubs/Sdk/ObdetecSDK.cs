// Stand-in for the Obdetec analytics SDK (ObdetecSDK, ObdetecUnitySDKCore and their enums):
// each call prints one line with its name and values; nothing is sent anywhere.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum QuestStatus
{
    START,
    FINISH,
    Failed,
}

public enum QuestType
{
    MAIN,
}

public static class ObdetecSDK
{
    private static bool _personalizedAdAgree;

    private static void Print(string name, params object[] values)
    {
        Debug.Log("[ObdetecSDK] " + name + "(" + string.Join(", ", values) + ")");
    }

    private static string Format(Dictionary<string, string> values)
    {
        return "{" + string.Join(", ", values.Select(kv => kv.Key + "=" + kv.Value)) + "}";
    }

    public static void Init() { Print("Init"); }

    public static void SetPersonalizedAdAgree(bool agree)
    {
        Print("SetPersonalizedAdAgree", agree);
        _personalizedAdAgree = agree;
    }

    public static bool IsPersonalizedAdAgree()
    {
        Print("IsPersonalizedAdAgree", _personalizedAdAgree);
        return _personalizedAdAgree;
    }

    /// <summary>Offline there is no region lookup, so the player counts as outside Europe.</summary>
    public static bool IsEurope()
    {
        Print("IsEurope", false);
        return false;
    }

    public static void LogMainPageShow() { Print("LogMainPageShow"); }
    public static void OnInterstitialRequest(string trigger, bool isReady) { Print("OnInterstitialRequest", trigger, isReady); }
    public static void OnInterstitialOpen(string trigger) { Print("OnInterstitialOpen", trigger); }
    public static void OnRewardRequest(string trigger, bool isReady) { Print("OnRewardRequest", trigger, isReady); }
    public static void OnRewardOpen(string trigger) { Print("OnRewardOpen", trigger); }
    public static void OnBannerRequest(string trigger, bool isReady) { Print("OnBannerRequest", trigger, isReady); }
    public static void LogByFlurry(string eventName) { Print("LogByFlurry", eventName); }
    public static void LogByFlurry(string eventName, Dictionary<string, string> values) { Print("LogByFlurry", eventName, Format(values)); }
    public static void LogByBranch(string eventName) { Print("LogByBranch", eventName); }
    public static void LogByBranch(string eventName, Dictionary<string, string> values) { Print("LogByBranch", eventName, Format(values)); }
    public static void LogClick(string eventName) { Print("LogClick", eventName); }

    public static void LogQuestBegin(int questIndex, QuestType type, string subName, string questName, int value1, int value2)
    {
        Print("LogQuestBegin", questIndex, type, subName, questName, value1, value2);
    }

    public static void LogQuestCompleted(int questIndex, QuestType type, string subName, string questName, int value1, int value2)
    {
        Print("LogQuestCompleted", questIndex, type, subName, questName, value1, value2);
    }

    public static void LogQuestFailed(int questIndex, QuestType type, string subName, string questName, int value1, int value2)
    {
        Print("LogQuestFailed", questIndex, type, subName, questName, value1, value2);
    }
}

namespace Zalvenia.Library
{
    public enum ADVType
    {
        INTERSTITIAL,
        REWARD,
        BANNER,
        NATIVE,
    }

    public class ObdetecUnitySDKCore
    {
        private static void Print(string name, params object[] values)
        {
            Debug.Log("[ObdetecUnitySDKCore] " + name + "(" + string.Join(", ", values) + ")");
        }

        public void LogAdvContentShow(string trigger, ADVType type) { Print("LogAdvContentShow", trigger, type); }
        public void LogAdvContentClick(string trigger, ADVType type) { Print("LogAdvContentClick", trigger, type); }
        public void LogAdvClose(string trigger, ADVType type) { Print("LogAdvClose", trigger, type); }
        public void LogAdvRewarded(string trigger) { Print("LogAdvRewarded", trigger); }
    }
}
