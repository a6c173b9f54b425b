/*
 * Tells the generic LocalModel to build Ship_Item beans, keyed by each one's ID property.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class Ship_ItemModelImpl : LocalModel<Ship_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new Ship_Item();
	}

	protected override int GetBeanKey(Ship_Item bean) {
		return bean.ID;
	}
}
}
