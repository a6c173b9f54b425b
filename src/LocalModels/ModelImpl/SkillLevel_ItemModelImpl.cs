/*
 * Tells the generic LocalModel to build SkillLevel_Item beans keyed by SkillID, so rows differing
 * only in Level share a key.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class SkillLevel_ItemModelImpl : LocalModel<SkillLevel_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new SkillLevel_Item();
	}

	protected override int GetBeanKey(SkillLevel_Item bean) {
		return bean.SkillID;
	}
}
}
