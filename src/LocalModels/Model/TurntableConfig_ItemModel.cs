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
	/// The full listing is passed to this impl.
	/// </summary>
	TurntableConfig_ItemModelImpl modelImpl = new TurntableConfig_ItemModelImpl();

	public IList<TurntableConfig_Item> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
