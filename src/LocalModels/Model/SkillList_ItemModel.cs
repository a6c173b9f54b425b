/*
 * Wraps a SkillList_ItemModelImpl made with each instance; GetElementById takes a SkillID, the
 * impl's key for each row.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class SkillList_ItemModel
{

	SkillList_ItemModelImpl modelImpl = new SkillList_ItemModelImpl();

	public SkillList_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<SkillList_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
