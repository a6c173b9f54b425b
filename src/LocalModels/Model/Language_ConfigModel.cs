/*
 * Wraps a Language_ConfigModelImpl made with each instance and forwards id lookups and whole-list
 * requests to it unchanged.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class Language_ConfigModel
{

	Language_ConfigModelImpl modelImpl = new Language_ConfigModelImpl();

	public Language_Config GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<Language_Config> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
