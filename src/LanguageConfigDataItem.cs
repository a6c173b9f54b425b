using UnityEngine;
using LocalModels.Bean;

/// <summary>
/// One selectable language: its table row and the LanguageType its EnumIndex stands for.
/// </summary>
public class LanguageConfigDataItem : DataItemBase
{
    private Language_Config data;
    private LanguageType languageType;

    public LanguageConfigDataItem(Language_Config data)
    {
        this.data = data;
        languageType = (LanguageType)data.EnumIndex;
    }

    public Language_Config Data
    {
        get { return data; }
    }

    public LanguageType LanguageType
    {
        get { return languageType; }
    }
}
