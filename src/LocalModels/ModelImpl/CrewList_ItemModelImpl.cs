/*
 * Tells the generic LocalModel to build CrewList_Item beans and to key each one by its ID
 * property.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class CrewList_ItemModelImpl : LocalModel<CrewList_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new CrewList_Item();
	}

	protected override int GetBeanKey(CrewList_Item bean) {
		return bean.ID;
	}
}
}
