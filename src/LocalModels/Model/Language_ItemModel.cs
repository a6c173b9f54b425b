/*
 * Wraps a Language_ItemModelImpl made with each instance; GetElementById takes the bean's
 * lower-case id value, which is the impl's key.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class Language_ItemModel
{

	Language_ItemModelImpl modelImpl = new Language_ItemModelImpl();

	public Language_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<Language_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
