/*
 * Wraps a CrewList_ItemModelImpl made with each instance and passes id lookups and whole-list
 * requests straight to it, returning its results unchanged.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class CrewList_ItemModel
{

	CrewList_ItemModelImpl modelImpl = new CrewList_ItemModelImpl();

	public CrewList_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<CrewList_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
