/*
 * Tells the generic LocalModel to build SkillList_Item beans and to key each one by SkillID.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class SkillList_ItemModelImpl : LocalModel<SkillList_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new SkillList_Item();
	}

	protected override int GetBeanKey(SkillList_Item bean) {
		return bean.SkillID;
	}
}
}
