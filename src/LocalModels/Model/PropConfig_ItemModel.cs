/*
 * Wraps a PropConfig_ItemModelImpl made with each instance; GetElementById takes a VideoCount
 * value, since that is the impl's key.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class PropConfig_ItemModel
{

	PropConfig_ItemModelImpl modelImpl = new PropConfig_ItemModelImpl();

	public PropConfig_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<PropConfig_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
