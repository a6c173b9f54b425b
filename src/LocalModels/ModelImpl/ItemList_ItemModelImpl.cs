/*
 * Tells the generic LocalModel to build ItemList_Item beans and to key each one by ItemID, not ID.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class ItemList_ItemModelImpl : LocalModel<ItemList_Item, int>
{

	protected override BeanBuilder GetBuilder() {
		return new ItemList_Item();
	}

	protected override int GetBeanKey(ItemList_Item bean) {
		return bean.ItemID;
	}
}
}
