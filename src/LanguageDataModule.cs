using UnityEngine;
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.Model;

/// <summary>
/// The text table and the list of selectable languages.
/// </summary>
public class LanguageDataModule : DataModuleBase
{
    private Language_ItemModel languageModel;
    public Dictionary<LanguageType, LanguageConfigDataItem> dicLanguageConfig = new Dictionary<LanguageType, LanguageConfigDataItem>();

    public LanguageDataModule()
    {
        languageModel = Singletons<DataModuleManger>.Instance.localModelManager.GetLanguage_ItemModelInstance();
        IList<Language_Config> list = Singletons<DataModuleManger>.Instance.localModelManager.GetLanguage_ConfigModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            LanguageConfigDataItem item = new LanguageConfigDataItem(list[i]);
            dicLanguageConfig[item.LanguageType] = item;
        }
    }

    /// <summary>
    /// The text row with this id, or null.
    /// </summary>
    public Language_Item GetDataByID(int id)
    {
        return languageModel.GetElementById(id);
    }
}
