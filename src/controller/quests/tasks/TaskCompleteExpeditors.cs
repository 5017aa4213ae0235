/*
 * Registers no listeners, so this service never advances the tasks it holds.
 */
namespace Brirerix.controller.quests.tasks
{
	internal class TaskCompleteExpeditors : TaskServiceAbstract
	{
		protected override void StartListen()
		{
		}

		protected override void StopListen()
		{
		}
	}
}
