/*
 * Object-level start and finish fire only when an object goes from idle to moving and back, while
 * task-level start and finish fire for every task.
 */
using Brirerix.model.proxy.movement;
using Brirerix.objects;
using org.osflash.signals;

namespace Brirerix.controller.movement {

	public class MovementSignals {
		public Signal<BrirerixObjectModel> ObjectMoveStarted = new Signal<BrirerixObjectModel>();
		public Signal<BrirerixObjectModel> ObjectMoveFinished = new Signal<BrirerixObjectModel>();
		public Signal<MovementTask> MoveTaskFinished = new Signal<MovementTask>();
		public Signal<MovementTask> MoveTaskStarted = new Signal<MovementTask>();
	}

}
