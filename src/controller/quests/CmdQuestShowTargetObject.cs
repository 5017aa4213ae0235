/*
 * Turns a quest task into a scripted process that points the player at what the task needs, and
 * runs it through the injected builder. Init stores the task and returns the command so the caller
 * can chain execute. Execute maps the task type to a process object, passing target ids or group
 * ids where that process takes them. It does nothing for a null task or an unmapped type.
 */
using Glib.utils.commands;
using Brirerix.model.proxy.quests;
using Brirerix.script;
using Brirerix.script.scenario.quests;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.controller.quests
{
	public class CmdQuestShowTargetObject : ICommand
	{
		[Inject]
		public ProccessBuilder b;

		/// <summary>
		/// Set only by Init; execute returns early while it is null, so calling execute without
		/// Init is harmless.
		/// </summary>
		private QuestTaskModel _taskModel;

		public ICommand Init(QuestTaskModel taskModel)
		{
			_taskModel = taskModel;
			return this;
		}

		public void execute()
		{
			if (_taskModel == null)
			{
				return;
			}
			AsyncProccess process = getProcess();
			if (process == null)
			{
				return;
			}
			b.BuildAndRun(process, true);
		}

		/// <summary>
		/// Types that are not listed fall to the default branch and return null, which execute
		/// treats as nothing to show; a new task type needs its own case here before its target can
		/// be shown.
		/// </summary>
		private AsyncProccess getProcess()
		{
			switch (_taskModel.Type)
			{
			case QuestTaskType.COMPLETE_ORDERS:
				return new PTaskCompleteOrders();
			case QuestTaskType.GET_ELEMENTS:
				return new PTaskGetElements(_taskModel.Targets);
			case QuestTaskType.GET_ELEMENTS_FROM_GROUP:
				return new PTaskGetElementsGroup(_taskModel.Groups);
			case QuestTaskType.CRAFT_ELEMENTS:
				return new PTaskStartCraftElements(_taskModel.Targets);
			case QuestTaskType.CRAFT_ELEMENTS_FROM_GROUP:
				return new PTaskStartCraftElementsGroup(_taskModel.Groups);
			case QuestTaskType.HAS_OBJECTS:
				return new PTaskHasObjects(_taskModel.Targets);
			case QuestTaskType.HAS_OBJECTS_FROM_GROUP:
				return new PTaskHasObjectsGroup(_taskModel.Groups);
			case QuestTaskType.REMOVE_OBJECTS:
				return new PTaskRemoveObjects(_taskModel.Targets);
			case QuestTaskType.REMOVE_OBJECTS_FROM_GROUP:
				return new PTaskRemoveObjectsGroup(_taskModel.Groups);
			case QuestTaskType.FILL_BALANCER_SLOTS:
				return new PTaskFillBalancerContainers();
			case QuestTaskType.OPEN_BALANCER_CHESTS:
				return new PTaskOpenBalancerBoxes();
			case QuestTaskType.UPGRADE_ACADEMY_RECIPES:
				return new PTaskUpgradeAcademyRecipes();
			case QuestTaskType.OPEN_ACADEMY_CHESTS:
				return new PTaskOpenAcademyChests();
			case QuestTaskType.FILL_EXPEDITOR_SLOTS:
				return new PTaskFillExpeditorContainers();
			case QuestTaskType.COMPLETE_EXPEDITORS:
				return new PTaskCompleteExpeditors();
			default:
				break;
			}
			return null;
		}
	}
}
