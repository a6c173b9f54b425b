/*
 * Tells the generic LocalModel to build LevelUp_Item beans and to key each one by its ID property.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class LevelUp_ItemModelImpl : LocalModel<LevelUp_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new LevelUp_Item();
	}

	protected override int GetBeanKey(LevelUp_Item bean) {
		return bean.ID;
	}
}
}
