/*
 * Tells the generic LocalModel to build Language_Item beans and to key each one by lower-case id.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class Language_ItemModelImpl : LocalModel<Language_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new Language_Item();
	}

	protected override int GetBeanKey(Language_Item bean) {
		return bean.id;
	}
}
}
