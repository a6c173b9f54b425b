using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class TurntableConfig_ItemModel
{

	/// <summary>
	/// Lookups and full listings are passed to this impl, which keys on Id.
	/// </summary>
	TurntableConfig_ItemModelImpl modelImpl = new TurntableConfig_ItemModelImpl();

	public TurntableConfig_Item GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<TurntableConfig_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
