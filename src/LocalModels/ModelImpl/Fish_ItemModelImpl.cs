/*
 * Tells the generic LocalModel to build Fish_Item beans, keyed by each one's ID property.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class Fish_ItemModelImpl : LocalModel<Fish_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new Fish_Item();
	}

	protected override int GetBeanKey(Fish_Item bean) {
		return bean.ID;
	}
}
}
