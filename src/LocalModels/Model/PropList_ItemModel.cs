/*
 * Wraps a PropList_ItemModelImpl made with each instance and forwards id lookups and whole-list
 * requests to it unchanged.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class PropList_ItemModel
{

	PropList_ItemModelImpl modelImpl = new PropList_ItemModelImpl();

	public PropList_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<PropList_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
