/*
 * Tells the generic LocalModel to build PropList_Item beans and to key each one by its Id
 * property.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class PropList_ItemModelImpl : LocalModel<PropList_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new PropList_Item();
	}

	protected override int GetBeanKey(PropList_Item bean) {
		return bean.Id;
	}
}
}
