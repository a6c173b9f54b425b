/*
 * Looks up translated strings by table ID in the player's chosen language, which is saved in
 * PlayerPrefs so it persists between sessions. SetNormalLanguage picks a starting language from
 * the device setting, and ToString reads the matching column of the language data module.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 多语言管理器
/// </summary>
public class LanguageManager
{
    /// <summary>
    /// Reads or writes the NowLanguage key on every access; with nothing saved it returns English.
    /// </summary>
    public static    LanguageType NowLanguage
    {
        get
        {
            return (LanguageType)PlayerPrefsTools.GetInt("NowLanguage", (int)LanguageType.English);
        }
        set
        {
            PlayerPrefsTools.SetData("NowLanguage", (int)value);
        }
    }
    public static Dictionary<LanguageType, Font> DicFont = new Dictionary<LanguageType, Font>();
    /// <summary>
    /// Fetched from the DataModuleManger singleton on the first ToString call and reused on later
    /// calls.
    /// </summary>
    private static LanguageDataModule languageDataModule = null;
    /// <summary>
    /// 获取翻译结果
    /// </summary>
    /// <param name="languageID">多语言表ID</param>
    /// <returns></returns>
    public static string  ToString(int languageID)
    {
        if (languageDataModule == null)
        {
                languageDataModule = Singletons<DataModuleManger>.Instance.GetDataModule<LanguageDataModule>();
        }
        // The setting is read from PlayerPrefs on every call; a stored integer that matches no
        // case gives an empty string.
        switch (NowLanguage)
        {
            case LanguageType.English:
                return languageDataModule.GetDataByID(languageID).english;
            case LanguageType.Chinese:
                return languageDataModule.GetDataByID(languageID).chinese;
            case LanguageType.Traditionalchinese:
                return languageDataModule.GetDataByID(languageID).traditionalchinese;
            case LanguageType.German:
                return languageDataModule.GetDataByID(languageID).german;
            case LanguageType.French:
                return languageDataModule.GetDataByID(languageID).french;
            case LanguageType.Japanese:
                return languageDataModule.GetDataByID(languageID).japanese;
        }
        return string.Empty;
    }

    /// <summary>
    /// 根据系统语言设置默认语言
    /// </summary>
    public static void SetNormalLanguage()
    {
        // Both Chinese and ChineseSimplified map to simplified Chinese, and any language without
        // its own case, such as Spanish, falls back to English; the result overwrites any language
        // already saved.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
                NowLanguage = LanguageType.Chinese;
                break;
            case SystemLanguage.ChineseSimplified:
                NowLanguage = LanguageType.Chinese;
                break;
            case SystemLanguage.ChineseTraditional:
                NowLanguage = LanguageType.Traditionalchinese;
                break;
            case SystemLanguage.English:
                NowLanguage = LanguageType.English;
                break;
            case SystemLanguage.French:
                NowLanguage = LanguageType.French;
                break;
            case SystemLanguage.German:
                NowLanguage = LanguageType.German;
                break;
            case SystemLanguage.Japanese:
                NowLanguage = LanguageType.Japanese;
                break;
            default:
                NowLanguage = LanguageType.English;
                break;
        }
    }

}
