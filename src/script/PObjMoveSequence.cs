/*
 * Walks an object through a queue of grid cells, one MovementTask at a time, as an async process.
 * Execute starts camera follow and subscribes to the shared finish signal once. Then moveNext
 * dequeues a cell and starts a move, and each matching finish signal calls moveNext again until
 * the queue is empty. Only the last leg gets FinishMoveAnim. The ending mirrors PObjMove: stop
 * follow, focus the camera on the object, and complete when focusing ends. destroy unsubscribes,
 * resets the focus command and stops a leg still in progress.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.model.proxy.movement;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.v2;
using static Brirerix.script.PFocus;
using Mivotix.Di;
using Brirerix.controller.movement;
using Brirerix.inputs;
using Brirerix.logSystem;
using Brirerix.objects;
using Brirerix.script.core;

namespace Brirerix.script
{
    public class PObjMoveSequence : AsyncProccess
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
        /// <summary>
        /// The queue is held by reference and drained by moveNext, so the caller's queue is empty
        /// after a full run.
        /// </summary>
        private Queue<IntPoint> _moveTargetCells;
        public bool UsePathFinder = true;
        public bool UseCameraFollow = true;
        public bool UseFlippingInMove = true;
        private float _focusTweenDuration = 0.5f;
        private MovementTask _movementTask;
        private FocusCmd _cmd;


        public PObjMoveSequence(BrirerixObjectMediator movingObject, Queue<IntPoint> targetCells)
        {
            _object = movingObject;
            _moveTargetCells = targetCells;
        }
        
        /// <summary>
        /// Appends the target object's offset cell after the given cells. For example, cells
        /// [(1,1)] with a target at (4,2) and offsetY 1 become [(1,1),(4,3)]. This also changes the
        /// caller's queue.
        /// </summary>
        public PObjMoveSequence(BrirerixObjectMediator movingObject, Queue<IntPoint> targetCells, BrirerixObjectMediator targetObject,int offsetX = 0, int offsetY = 0)
        {
            _object = movingObject;
            _moveTargetCells = targetCells;
            _moveTargetCells.Enqueue(new IntPoint(targetObject.ObjectModel.X + offsetX, targetObject.ObjectModel.Y + offsetY));
        }

        public override IEnumerator Execute()
        {
            // Unlike PObjMove, there is no check that the object already stands on a cell; each
            // cell is handed to MovementCmds as given. An empty queue goes straight to the
            // focus-and-complete ending.
            if (_object != null)
            {
                if (UseCameraFollow)
                {
                    GameWorldCmds.StartCameraFollowObject(_object, _focusTweenDuration);
                }
                MovementSignals.MoveTaskFinished.add(onMoveTaskFinished);
                moveNext();
            }
            else
            {
                Complete();
            }

            yield break;
        }

        private void moveNext()
        {
            // Intermediate legs pass a null finish animation; only the final cell, dequeued when
            // Count is 1, gets FinishMoveAnim.
            if (_moveTargetCells.Count > 1)
            {
                moveToCell(_moveTargetCells.Dequeue());
            }
            else if (_moveTargetCells.Count > 0)
            {
                moveToCell(_moveTargetCells.Dequeue(),FinishMoveAnim);
            }
            else
            {
                moveFinish();
            }
        }

        private void moveToCell(IntPoint cell, string finishAnim = null)
        {
            if (_object == null)
            {
                return;
            }
            _movementTask = new MovementTask()
            {
                ObjectModel = _object.ObjectModel,
                MoveAnimation = MoveAnim,
                FinishAnimation = finishAnim,
                Speed = Speed,
                TargetCellX = cell.X,
                TargetCellY = cell.Y,
                UseFlipping = UseFlippingInMove,
                UsePathFinder = UsePathFinder,
                UseServerRegistration = false
            };
            MovementCmds.Move(_movementTask);
        }

        /// <summary>
        /// Finish signals for tasks other than the current leg are ignored. Clearing _movementTask
        /// before moveNext lets destroy tell whether a leg is still running.
        /// </summary>
        private void onMoveTaskFinished(MovementTask obj)
        {
            if (obj != _movementTask)
            {
                return;
            }
            _movementTask = null;
            moveNext();
        }

        private void moveFinish()
        {
            // Camera follow was started in Execute only for a non-null object, so stopping it and
            // focusing are guarded the same way.
            if(_object != null&&UseCameraFollow)
            {
                GameWorldCmds.StopCameraFollowObject(_object);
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
        

        protected override void destroy()
        {
            if (MovementSignals != null)
            {
                MovementSignals.MoveTaskFinished.remove(onMoveTaskFinished);
            }
            if (_cmd != null)
            {
                _cmd.Reset();
                _cmd = null;
            }

            // A non-null task means a leg was interrupted mid-move, so it is stopped and camera
            // follow is ended. When the process is destroyed during the final focus, no task
            // exists and only the focus command is reset.
            if (_movementTask != null)
            {
                MovementCmds?.Stop(_movementTask);
                if (UseCameraFollow && _object != null)
                {
                    GameWorldCmds?.StopCameraFollowObject(_object);
                }
            }

            base.destroy();
        }
    }
}
