/*
 * Tells the generic LocalModel to build TurntableConfig_Item beans; a fresh bean serves as the
 * BeanBuilder, and its Id property is the key.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class TurntableConfig_ItemModelImpl : LocalModel<TurntableConfig_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new TurntableConfig_Item();
	}

	protected override int GetBeanKey(TurntableConfig_Item bean) {
		return bean.Id;
	}
}
}
