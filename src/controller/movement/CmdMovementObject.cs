/*
 * Moves one object along a path to a target cell as a command, tweening its position point by
 * point. execute replaces any task already running for the same object and writes the target cell
 * into the model and grid before motion starts. It then chains moveToPoint and move until the path
 * is empty, when movingComplete stops its own task through MovementCmds. A MoveTaskFinished
 * listener lets a stop issued elsewhere cut the tween short, and it applies the finish state if
 * the object has no task left.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.locations;
using Brirerix.model.proxy;
using Brirerix.model.proxy.movement;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.utils;
using Mivotix.Di;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using Brirerix.confs.map;

namespace Brirerix.controller.movement {

	public class CmdMovementObject : Command {
		private const float DEFAULT_SPEED = 1.0f;

		[Inject]
		public MovementSignals MovementSignals;
		[Inject]
		public MovementCmds MovementCmds;
		[Inject]
		public MovementProxy MovementProxy;
		[Inject]
		public ILocationModule LocationModule;
		[Inject]
		public INetBridge_GameObjectUtils Srv;
		[Inject]
		public MapAreaInfoManager AreaInfoManager;

		private MovementTask _task;
		private List<Vector3> _path = null;
		private BrirerixObjectMediatorBase _mediator;
		private Vector3 _currentPosition;
		private bool _isFlipped;

		/// <summary>
		/// Prefers the mediator's cell and falls back to the model only without a mediator, so it
		/// must be read before _registerInTargetPosition overwrites the model with the target.
		/// </summary>
		private int _currentX
		{
			get
			{
				return _mediator != null ? (int) _mediator.CellPosition.x : _task.ObjectModel.X;
			}
		}

		private int _currentY
		{
			get
			{
				return _mediator != null ? (int) _mediator.CellPosition.y : _task.ObjectModel.Y;
			}
		}
		
		private DG.Tweening.Core.TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions> _tween;

		public CmdMovementObject Init(MovementTask task) {
			if (task == null) {
				throw new System.ArgumentNullException("task==null");
			}

			if (task.ObjectModel == null) {
				throw new System.ArgumentNullException("task.ObjectModel==null");
			}

			_task = task;
			return this;
		}

		public override void execute()
		{
			base.execute();

			// uniq stop move
			var existsTask = MovementProxy.GetTask(_task.ObjectModel);
			// add task
			MovementProxy.AddTask(_task);
			// The new task is added before the old one is stopped, so the stop's HaveTask check
			// runs with the new task already registered.
			if (existsTask != null) {
				MovementCmds.Stop(existsTask);
			}

			// Subscribed before any motion, so a stop of this task issued elsewhere while moving
			// reaches taskStoped.
			MovementSignals.MoveTaskFinished.add(taskStoped);
			MovementSignals.MoveTaskStarted.dispatch(_task);
			// ObjectMoveStarted fires only when the object had no running task; a replacing task
			// does not announce a second start.
			if (existsTask == null) {
				MovementSignals.ObjectMoveStarted.dispatch(_task.ObjectModel);
			}

			_mediator = LocationModule.Current != null ? LocationModule.Current.GetMediator(_objectModel.Uid) : null;
			// Example: an object at (3,5) with target (3,5) is sameCell, so no path is built and
			// the command finishes at once with the finish animation.
			bool sameCell = _currentX == _task.TargetCellX && _currentY == _task.TargetCellY;

			if (!sameCell)
			{
				// The start point is the mediator's world position, or the map coordinates of the
				// model's cell when the object has no view.
				_currentPosition = _mediator != null ? _mediator.Position : GameGrid.IsoCellToMapCoors(_task.ObjectModel.X, _task.ObjectModel.Y);
				_path = MovementUtils.FindPath(AreaInfoManager, LocationModule.Current, _task, _currentX, _currentY);
			}
			// Runs in both branches before any motion, so the model, grid and optional server move
			// already point at the target while the tween is still running.
			_registerInTargetPosition ();

			if (sameCell)
			{
				movingComplete();
			}
			else
			{
				_isFlipped = _task.ObjectModel.IsFlipped;
				if (!string.IsNullOrEmpty (_task.MoveAnimation)) {
					if (_mediator != null) _mediator.PlayAnimation(_task.MoveAnimation);
				}

				move();
			}
		}

		/// <summary>
		/// Commits the target cell to the model and location grid, and tells the server if the task
		/// asks; does nothing when the model already holds the target.
		/// </summary>
		private void _registerInTargetPosition()
		{
			if (_task.ObjectModel.X == _task.TargetCellX 
				&& _task.ObjectModel.Y == _task.TargetCellY)
				// already in target
				return;
			
			_task.ObjectModel.X = _task.TargetCellX;
			_task.ObjectModel.Y = _task.TargetCellY;

			LocationModule.Current.Grid.UpdateObjectPosition(_task.ObjectModel);

			if (_task.UseServerRegistration) {
				Srv.Move(_task.ObjectModel.Uid, _task.ObjectModel.PositionCellIndex, true, _task.ObjectModel.Id);
			}
		}

		/// <summary>
		/// Takes the next path point and tweens to it; the tween's completion calls back here, so
		/// points are consumed one at a time, and a null or empty path ends the move at once.
		/// </summary>
		private void move()
		{
			killTween ();

			if (_path == null || _path.Count == 0) {
				// end path
				movingComplete();
				return;
			}

			Vector3 point = _path[0];
			_path.RemoveAt(0);
			moveToPoint(point);
		}

		private void moveToPoint(Vector3 point)
		{
			float dist = Mat.Distance (_currentPosition.x, _currentPosition.z, point.x, point.z);
			// Duration is distance over speed, with -1 meaning DEFAULT_SPEED; example: 3 units at
			// speed -1 takes 3 seconds, and at speed 2 it takes 1.5.
			float timeToMove = dist / (_task.Speed != -1.0f ? _task.Speed : DEFAULT_SPEED);

			if (_task.UseFlipping) {
				// The flip for this segment comes from FindFlip on the start and end x/z, and is
				// copied to the model and the mediator only where it differs.
				bool toFlip = Brirerix.model.proxy.movement.MovementUtils.FindFlip(_currentPosition.x, _currentPosition.z, point.x, point.z, _task.ObjectModel.IsFlipped, 5);

				if (toFlip != _task.ObjectModel.IsFlipped) {
					// zatirayem' 
					_task.ObjectModel.IsFlipped = toFlip;
				}
				if (_mediator != null && _mediator.IsFlipped != toFlip) {
					_mediator.IsFlipped = toFlip;
				}
			}
			var getter = new DOGetter<Vector3> (targetGetter);
			var setter = new DOSetter<Vector3> (targetSetter);
			// The tween drives _currentPosition through the getter and setter rather than a
			// transform, so motion runs even without a mediator; Linear ease keeps the speed
			// constant along each segment.
			_tween = DOTween.To(getter, setter, point, timeToMove).SetEase(DG.Tweening.Ease.Linear).OnComplete(moveToPointComplete);
			_tween.Play();
		}
		private void moveToPointComplete()
		{
			move();
		}

		/// <summary>
		/// Each tween step updates the stored position and mirrors it to the mediator, so the next
		/// segment starts from where this one actually reached.
		/// </summary>
		private void targetSetter(Vector3 pNewValue)
		{
			_currentPosition = pNewValue;
			if (_mediator != null) {
				_mediator.Position = _currentPosition;
			}
		}
		private Vector3 targetGetter()
		{
			return _currentPosition;
		}

		/// <summary>
		/// The listener is removed before Stop so this command's own MoveTaskFinished dispatch does
		/// not also run taskStoped.
		/// </summary>
		private void movingComplete()
		{
			killTween();
			toFinishState();

			MovementSignals.MoveTaskFinished.remove(taskStoped);
			MovementCmds.Stop(_task);
		}

		/// <summary>
		/// Snaps the mediator's cell to the target and plays the finish animation; both steps are
		/// skipped for an object without a mediator.
		/// </summary>
		private void toFinishState()
		{
			if (_mediator != null) {
				_mediator.CellPosition = new Vector2(_task.TargetCellX, _task.TargetCellY);
			}
			if (!string.IsNullOrEmpty(_task.FinishAnimation)) {
				if (_mediator != null) _mediator.PlayAnimation(_task.FinishAnimation);
			}
		}

		private BrirerixObjectModel _objectModel
		{
			get { return _task.ObjectModel; }
		}

		/// <summary>
		/// Ignores stops of other tasks, applies the finish state only if the object has no
		/// remaining task, and kills the tween so no further segment starts.
		/// </summary>
		private void taskStoped(MovementTask task)
		{
			if (_task != task) return;

			if (!MovementProxy.HaveTask (_task.ObjectModel)) {
				// no more tasks
				toFinishState();
			}

			MovementSignals.MoveTaskFinished.remove(taskStoped);
			killTween();
		}

		/// <summary>
		/// Kill without completing does not fire OnComplete, so killing here also breaks the move
		/// chain.
		/// </summary>
		private void killTween()
		{
			if (_tween != null)
			{
				_tween.Kill();
				_tween = null;
			}
		}
	}
}
