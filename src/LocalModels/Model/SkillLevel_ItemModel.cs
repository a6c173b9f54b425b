/*
 * Wraps a SkillLevel_ItemModelImpl made with each instance; GetElementById takes a SkillID, which
 * rows of different levels can share.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class SkillLevel_ItemModel
{

	SkillLevel_ItemModelImpl modelImpl = new SkillLevel_ItemModelImpl();

	public SkillLevel_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<SkillLevel_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
