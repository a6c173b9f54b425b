/*
 * Tells the generic LocalModel to build PropConfig_Item beans and to key each row by its
 * VideoCount value.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class PropConfig_ItemModelImpl : LocalModel<PropConfig_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new PropConfig_Item();
	}

	protected override int GetBeanKey(PropConfig_Item bean) {
		return bean.VideoCount;
	}
}
}
