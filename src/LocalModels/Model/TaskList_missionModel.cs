/*
 * Wraps a TaskList_missionModelImpl made with each instance and forwards id lookups and whole-list
 * requests to it unchanged.
 */
using LocalModels.Bean;
using LocalModels.ModelImpl;
using System.Collections.Generic;

namespace LocalModels.Model { 

/*
* @Generate code by script
*/
public class TaskList_missionModel
{

	TaskList_missionModelImpl modelImpl = new TaskList_missionModelImpl();

	public TaskList_mission GetElementById(int id)
	{
		return modelImpl.GetElementById(id);
	}

	public IList<TaskList_mission> GetAllElements()
	{
		return modelImpl.GetAllElement();
	}
}
}
