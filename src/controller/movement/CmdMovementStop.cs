/*
 * Ends one movement task: the task is resolved by key, object model or direct reference, removed
 * from MovementProxy, and announced on MoveTaskFinished, followed by ObjectMoveFinished only when
 * the object has no task left.
 */
using System;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.movement;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.movement {

	public class CmdMovementStop : Command {
		[Inject]
		public MovementSignals MovementSignals;
		[Inject]
		public MovementProxy MovementProxy;

		private MovementTask _task;

		public CmdMovementStop Init(String taskKey) {
			_task = MovementProxy.GetTask(taskKey);
			return this;
		}

		public CmdMovementStop Init(BrirerixObjectModel objectModel) {
			_task = MovementProxy.GetTask(objectModel);
			return this;
		}

		public CmdMovementStop Init(MovementTask task) {
			_task = task;
			return this;
		}

		public override void execute()
		{
			base.execute();

			// A key or object without a registered task leaves _task null, making the command a
			// no-op.
			if (_task == null) {
				return;
			}

			MovementProxy.RemoveTask(_task);
			MovementSignals.MoveTaskFinished.dispatch(_task);

			if (!MovementProxy.HaveTask ( _task.ObjectModel )) {
				// no more tasks
				MovementSignals.ObjectMoveFinished.dispatch(_task.ObjectModel);
			}
		}
	}
}
