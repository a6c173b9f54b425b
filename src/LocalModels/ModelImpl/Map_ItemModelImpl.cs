/*
 * Tells the generic LocalModel to build Map_Item beans, keyed by each one's ID property.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class Map_ItemModelImpl : LocalModel<Map_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new Map_Item();
	}

	protected override int GetBeanKey(Map_Item bean) {
		return bean.ID;
	}
}
}
