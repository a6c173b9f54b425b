/*
 * Keeps one data module per name in a dictionary and drives each module's OnRegister and
 * OnUnregister calls. RegisterDataModule creates a new local model manager and then registers a
 * fixed list of modules in order. Registering a name that is already stored unregisters the old
 * module before the new one is stored and told to register. GetDataModule finds a module only if
 * its GetName result equals typeof(T).ToString().
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DataModule管理器
/// </summary>
public class DataModuleManger : Singletons<DataModuleManger>
{
	public LocalModels.LocalModelManager localModelManager;
	private Dictionary<string, DataModuleBase> dmDic = new Dictionary<string, DataModuleBase>();

	/// <summary>
	/// 初始化，注册各个DM
	/// </summary>
	public void RegisterDataModule()
	{
		localModelManager = new LocalModels.LocalModelManager();
		Register(new LanguageDataModule());
		Register(new LevelUpDataModule());
		Register(new CrewDataModule());
		Register(new FishDataModule());
		Register(new MapDataModule());
		Register(new ShipDataModule());
		Register(new SkillDataModule());
		Register(new ItemDataModule());
		Register(new TaskDataModule());
		Register(new TurntableModule());
		Register(new PropConfigDataModule());
		Register(new PropDataModule());
	}

	/// <summary>
	/// 注册DM
	/// </summary>
	/// <param name="dataModule"></param>
	private void Register(DataModuleBase dataModule)
	{
		// Re-registering a name swaps modules rather than duplicating them: the old module gets
		// OnUnregister, the new one is stored, then it gets OnRegister.
		if (dmDic.ContainsKey(dataModule.GetName()) && dmDic[dataModule.GetName()] != null)
		{
			dmDic[dataModule.GetName()].OnUnregister();
		}

		dmDic[dataModule.GetName()] = dataModule;
		dataModule.OnRegister();
	}

	/// <summary>
	/// 销毁DM
	/// </summary>
	/// <param name="dm"></param>
	public void Unregister(DataModuleBase dm)
	{
		if (dmDic.ContainsKey(dm.GetName()))
		{
			if (dmDic[dm.GetName()] != null)
			{
				dmDic[dm.GetName()].OnUnregister();
			}

			// Removal goes by name, so whichever module is stored under dm's name is unregistered,
			// even if it is a different instance than dm.
			dmDic.Remove(dm.GetName());
		}
	}

	/// <summary>
	/// 销毁所有DM
	/// </summary>
	public void ClearAll()
	{
		// A module's OnUnregister must not call Unregister here, since changing dmDic during this
		// foreach throws.
		foreach (var kv in dmDic)
		{
			if (kv.Value != null)
			{
				kv.Value.OnUnregister();
			}
		}

		dmDic.Clear();
	}

	public T GetDataModule<T>() where T : DataModuleBase
	{
		string name = typeof(T).ToString();
		if (dmDic.ContainsKey(name))
		{
			// A stored module that is not a T gives null through "as", the same result as a
			// missing name.
			return dmDic[name] as T;
		}

		return null;
	}
}
