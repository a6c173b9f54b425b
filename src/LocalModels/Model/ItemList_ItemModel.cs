/*
 * Wraps an ItemList_ItemModelImpl made with each instance; GetElementById takes the ItemID value,
 * since that is the impl's key.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class ItemList_ItemModel
{

	ItemList_ItemModelImpl modelImpl = new ItemList_ItemModelImpl();

	public ItemList_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<ItemList_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
