/*
 * Tells the generic LocalModel to build TaskList_mission beans and to key each one by its ID
 * property.
 */
using LocalModels.Bean;

namespace LocalModels.ModelImpl { 
/*
* @Generate code by script
*/
public class TaskList_missionModelImpl : LocalModel<TaskList_mission, int>
{

	protected override BeanBuilder GetBuilder() {
		return new TaskList_mission();
	}

	protected override int GetBeanKey(TaskList_mission bean) {
		return bean.ID;
	}
}
}
