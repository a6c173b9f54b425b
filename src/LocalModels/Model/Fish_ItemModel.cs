/*
 * Wraps a Fish_ItemModelImpl made with each instance and forwards id lookups and whole-list
 * requests to it unchanged.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class Fish_ItemModel
{

	Fish_ItemModelImpl modelImpl = new Fish_ItemModelImpl();

	public Fish_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<Fish_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
