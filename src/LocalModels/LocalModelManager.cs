/*
 * Gives lazy, cached access to the per-table model objects: each Get...Instance method builds its
 * model on first call and returns that same object afterwards. No model, and so no ModelImpl it
 * creates, exists for a table until its getter is first called. Caching is per manager, so a
 * second LocalModelManager holds its own separate models.
 */
using LocalModels.Model;

namespace LocalModels { 

/*
* @Generate code by script
*/
public class LocalModelManager
{
	/// <summary>
	/// Thirteen cache fields, one per getter; null means not yet requested, and once set a field is
	/// never cleared or replaced by this class.
	/// </summary>
	private Language_ItemModel Language_ItemModelInstance = null;
	private Ship_ItemModel Ship_ItemModelInstance = null;
	private ItemList_ItemModel ItemList_ItemModelInstance = null;
	private Map_ItemModel Map_ItemModelInstance = null;
	private Language_ConfigModel Language_ConfigModelInstance = null;
	private SkillList_ItemModel SkillList_ItemModelInstance = null;
	private LevelUp_ItemModel LevelUp_ItemModelInstance = null;
	private Fish_ItemModel Fish_ItemModelInstance = null;
	private TaskList_missionModel TaskList_missionModelInstance = null;
	private PropList_ItemModel PropList_ItemModelInstance = null;
	private TurntableConfig_ItemModel TurntableConfig_ItemModelInstance = null;
	private PropConfig_ItemModel PropConfig_ItemModelInstance = null;
	private CrewList_ItemModel CrewList_ItemModelInstance = null;

	/// <summary>
	/// The first call creates and stores the model, and later calls skip construction and return
	/// the cached object, so every caller shares one instance and whatever state it holds. The null
	/// check takes no lock, so the single-instance rule holds for calls made one at a time.
	/// </summary>
	public Language_ItemModel GetLanguage_ItemModelInstance()
	{
		if(Language_ItemModelInstance == null)
		{
			Language_ItemModelInstance = new Language_ItemModel();
		}
		return Language_ItemModelInstance;
	}
	public Ship_ItemModel GetShip_ItemModelInstance()
	{
		if(Ship_ItemModelInstance == null)
		{
			Ship_ItemModelInstance = new Ship_ItemModel();
		}
		return Ship_ItemModelInstance;
	}
	public ItemList_ItemModel GetItemList_ItemModelInstance()
	{
		if(ItemList_ItemModelInstance == null)
		{
			ItemList_ItemModelInstance = new ItemList_ItemModel();
		}
		return ItemList_ItemModelInstance;
	}
	public Map_ItemModel GetMap_ItemModelInstance()
	{
		if(Map_ItemModelInstance == null)
		{
			Map_ItemModelInstance = new Map_ItemModel();
		}
		return Map_ItemModelInstance;
	}
	/// <summary>
	/// Separate from the Language_ItemModel cache; the two getters create different model types and
	/// never return the same object.
	/// </summary>
	public Language_ConfigModel GetLanguage_ConfigModelInstance()
	{
		if(Language_ConfigModelInstance == null)
		{
			Language_ConfigModelInstance = new Language_ConfigModel();
		}
		return Language_ConfigModelInstance;
	}
	public SkillList_ItemModel GetSkillList_ItemModelInstance()
	{
		if(SkillList_ItemModelInstance == null)
		{
			SkillList_ItemModelInstance = new SkillList_ItemModel();
		}
		return SkillList_ItemModelInstance;
	}
	public LevelUp_ItemModel GetLevelUp_ItemModelInstance()
	{
		if(LevelUp_ItemModelInstance == null)
		{
			LevelUp_ItemModelInstance = new LevelUp_ItemModel();
		}
		return LevelUp_ItemModelInstance;
	}
	public Fish_ItemModel GetFish_ItemModelInstance()
	{
		if(Fish_ItemModelInstance == null)
		{
			Fish_ItemModelInstance = new Fish_ItemModel();
		}
		return Fish_ItemModelInstance;
	}
	public TaskList_missionModel GetTaskList_missionModelInstance()
	{
		if(TaskList_missionModelInstance == null)
		{
			TaskList_missionModelInstance = new TaskList_missionModel();
		}
		return TaskList_missionModelInstance;
	}
	public PropList_ItemModel GetPropList_ItemModelInstance()
	{
		if(PropList_ItemModelInstance == null)
		{
			PropList_ItemModelInstance = new PropList_ItemModel();
		}
		return PropList_ItemModelInstance;
	}
	public TurntableConfig_ItemModel GetTurntableConfig_ItemModelInstance()
	{
		if(TurntableConfig_ItemModelInstance == null)
		{
			TurntableConfig_ItemModelInstance = new TurntableConfig_ItemModel();
		}
		return TurntableConfig_ItemModelInstance;
	}
	/// <summary>
	/// Returns the model whose impl keys rows by VideoCount instead of an ID property.
	/// </summary>
	public PropConfig_ItemModel GetPropConfig_ItemModelInstance()
	{
		if(PropConfig_ItemModelInstance == null)
		{
			PropConfig_ItemModelInstance = new PropConfig_ItemModel();
		}
		return PropConfig_ItemModelInstance;
	}
	public CrewList_ItemModel GetCrewList_ItemModelInstance()
	{
		if(CrewList_ItemModelInstance == null)
		{
			CrewList_ItemModelInstance = new CrewList_ItemModel();
		}
		return CrewList_ItemModelInstance;
	}
}
}
