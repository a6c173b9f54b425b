/*
 * Tells the generic LocalModel to build Language_Config beans and to key each one by its ID
 * property.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class Language_ConfigModelImpl : LocalModel<Language_Config, int>
{

	protected override BeanBuilder GetBuilder() {
		return new Language_Config();
	}

	protected override int GetBeanKey(Language_Config bean) {
		return bean.ID;
	}
}
}
