/*
 * Wraps a Ship_ItemModelImpl made with each instance and forwards id lookups and whole-list
 * requests to it unchanged.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class Ship_ItemModel
{

	Ship_ItemModelImpl modelImpl = new Ship_ItemModelImpl();

	public Ship_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<Ship_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
