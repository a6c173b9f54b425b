/*
 * Wraps a LevelUp_ItemModelImpl made with each instance and forwards id lookups and whole-list
 * requests to it unchanged.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class LevelUp_ItemModel
{

	LevelUp_ItemModelImpl modelImpl = new LevelUp_ItemModelImpl();

	public LevelUp_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<LevelUp_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
