/*
 * Wraps a Map_ItemModelImpl made with each instance and forwards id lookups and whole-list
 * requests to it unchanged.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class Map_ItemModel
{

	Map_ItemModelImpl modelImpl = new Map_ItemModelImpl();

	public Map_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<Map_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
