/*
 * Moves an object on the grid to a target cell as an async process. Execute hands a MovementTask
 * to MovementCmds and subscribes to the shared finish signal, and the process completes when that
 * same task reports finished. With camera follow on, the camera tracks the object during the move;
 * afterwards a FocusCmd centres on the object, and its completion finishes the process. destroy
 * unsubscribes, stops a move still running and resets a pending focus command.
 */
using System.Collections;
using Brirerix.model.proxy.movement;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.v2;
using static Brirerix.script.PFocus;
using UnityEngine;
using Mivotix.Di;
using Brirerix.controller.movement;
using Brirerix.inputs;
using Brirerix.logSystem;
using Brirerix.objects;
using Brirerix.script.core;

namespace Brirerix.script
{
    public class PObjMove : AsyncProccess
    {
        [Inject]
        public MovementCmds MovementCmds;
        [Inject]
        public MovementSignals MovementSignals;
        [Inject]
        public GameWorldCmds GameWorldCmds;
        [Inject]
        public IInjector Injector;

        public string MoveAnim = "walking";
        public string FinishMoveAnim = "idle";
        public float Speed = 1f;

        private BrirerixObjectMediator _object;
        private IntPoint _moveTargetCell;
        public bool UsePathFinder = true;
        public bool UseCameraFollow = true;
        public bool UseFlippingInMove = true;
        private float _focusTweenDuration = 0.5f;
        private MovementTask _movementTask;
        private FocusCmd _cmd;


        public PObjMove(BrirerixObjectMediator movingObject, IntPoint targetCell)
        {
            _object = movingObject;
            _moveTargetCell = targetCell;
        }
        
        /// <summary>
        /// The target cell is the other object's cell shifted by the offsets, read once at
        /// construction. For example, a target at (5,7) with offsetX 1 gives (6,7); later moves of
        /// the target are not followed.
        /// </summary>
        public PObjMove(BrirerixObjectMediator movingObject, BrirerixObjectMediator targetObject,int offsetX = 0, int offsetY = 0)
        {
            _object = movingObject;
            _moveTargetCell = new IntPoint(targetObject.ObjectModel.X + offsetX, targetObject.ObjectModel.Y + offsetY);
        }

        public override IEnumerator Execute()
        {
            // A null object or model, or an object already on the target cell, completes the
            // process at once without creating a task or starting the camera.
            if (_object?.ObjectModel != null && (_object.ObjectModel.X != _moveTargetCell.X || _object.ObjectModel.Y != _moveTargetCell.Y))
            {
                _movementTask = new MovementTask()
                {
                    ObjectModel = _object.ObjectModel,
                    MoveAnimation = MoveAnim,
                    FinishAnimation = FinishMoveAnim,
                    Speed = Speed,
                    TargetCellX = _moveTargetCell.X,
                    TargetCellY = _moveTargetCell.Y,
                    UseFlipping = UseFlippingInMove,
                    UsePathFinder = UsePathFinder,
                    UseServerRegistration = false
                };
                // Subscribing before Move is called means the finish signal is heard even if Move
                // raises it right away.
                MovementSignals.MoveTaskFinished.add(onMoveTaskFinished);
                if (UseCameraFollow)
                {
                    GameWorldCmds.StartCameraFollowObject(_object, _focusTweenDuration);
                }
                MovementCmds.Move(_movementTask);
            }
            else
            {
                Complete();
            }
            yield break;
        }

        protected override void destroy()
        {
            if (MovementSignals != null)
            {
                MovementSignals.MoveTaskFinished.remove(onMoveTaskFinished);
            }

            // _movementTask is non-null only while a move is in flight, because onMoveTaskFinished
            // clears it. Stopping the task and ending camera follow therefore happen only for an
            // interrupted move.
            if (_movementTask != null)
            {
                MovementCmds?.Stop(_movementTask);
                if (UseCameraFollow)
                {
                    GameWorldCmds?.StopCameraFollowObject(_object);
                }
            }

            if (_cmd != null)
            {
                _cmd.Reset();
                _cmd = null;
            }

            base.destroy();
        }

        private void onMoveTaskFinished(MovementTask obj)
        {
            // The finish signal is shared by all movement tasks, so only the task this process
            // started is handled.
            if (obj != _movementTask)
            {
                return;
            }
            _movementTask = null;
            if (UseCameraFollow)
            {
                GameWorldCmds.StopCameraFollowObject(_object);
                // The focus command is kept in _cmd so that destroy can reset it if the process is
                // torn down before focusing ends.
                _cmd = FocusCmd.FactoryMethod(Injector, _object.ObjectModel, true, true);
                _cmd.OnComplete = onObjectFocusComplete;
                _cmd.Execute();
            }
            else
            {
                Complete();
            }
        }

        private void onObjectFocusComplete()
        {
            Complete();
        }
    }
}
