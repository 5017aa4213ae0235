/*
 * Base for the touch-handling states of an input mode. Each state reaches the game world, signals
 * and commands through Manager.Context. Its per-finger arrays are public fields set from outside
 * and indexed by FingerId. The helpers here vet a new touch, cast its ray onto the touch plane and
 * store where it landed. They then move the world, or any point, by how far that landing point has
 * shifted on the plane since.
 */
using Brirerix.animations;
using Brirerix.gameModes;
using Brirerix.objects.brirerixObject.view;
using Brirerix.utils;
using UnityEngine;

namespace Brirerix.inputs.modes
{
    public abstract class InputModeState<TInteractionListener> where TInteractionListener : IInputModeInteractionListener
    {
        public InputModeStateManager<TInteractionListener> Manager;

        /// <summary>
        /// All three arrays are indexed by FingerId, so each must be longer than the highest finger
        /// id in use.
        /// </summary>
        public TouchInfo[] TouchInfos;

        public Ray[] TouchRays;

        public Vector3[] TouchPlainIntersectionPoints;

        public abstract void OnStop();

        public abstract void Update();

        protected TInteractionListener InteractionListener => Manager.InteractionListener;

        protected IGameWorldInteractive GameWorld => Manager.Context.GameWorld;

        protected GameWorldSignals GameWorldSignals => Manager.Context.GameWorldSignals;

        protected GameWorldCmds GameWorldCmds => Manager.Context.GameWorldCmds;

        protected readonly VelocityTracker VelocityTracker = new VelocityTracker();

        public virtual void OnStart()
        {
            VelocityTracker.Reset();
        }

        /// <summary>
        /// A touch passes only if it is not ignored and is in the Began phase, or, with the check
        /// off, also Moved or Stationary. A finger over UI is kept only when AcceptUiTouch gave it
        /// to the world, and it is then flagged as a UI touch. Any other finger over UI is marked
        /// ignored, so it stays rejected on later frames.
        /// </summary>
        protected bool SetupNewTouch(TouchInfo touchInfo, bool checkNewTouchPhaseIsInBeganState = true)
        {
            if (touchInfo.IsIgnored)
            {
                return false;
            }

            if (checkNewTouchPhaseIsInBeganState)
            {
                if (touchInfo.Phase != TouchPhase.Began)
                {
                    return false;
                }
            }
            else
            {
                var phase = touchInfo.Phase;
                if (phase != TouchPhase.Began && phase != TouchPhase.Moved && phase != TouchPhase.Stationary)
                {
                    return false;
                }
            }

            if (GameWorld.IsFingerOverUi(touchInfo.FingerId))
            {
                if (GameWorld.IsUiTouchAccepted(touchInfo.FingerId))
                {
                    touchInfo.IsUiTouch = true;
                    return SetupTouchIntersectionPoints(touchInfo);
                }

                touchInfo.IsIgnored = true;
                return false;
            }

            return SetupTouchIntersectionPoints(touchInfo);
        }

        /// <summary>
        /// The ray is stored even on a miss; a miss marks the touch ignored so it is not tried
        /// again.
        /// </summary>
        protected bool SetupTouchIntersectionPoints(TouchInfo touchInfo)
        {
            Ray ray = GameWorld.CreateRayFromTouchPoint(touchInfo.Position);
            TouchRays[touchInfo.FingerId] = ray;
            Vector3 intersectionPoint;
            if (!GameWorld.GetWorldIntersectionPoint(ray, out intersectionPoint))
            {
                touchInfo.IsIgnored = true;
                return false;
            }

            TouchPlainIntersectionPoints[touchInfo.FingerId] = intersectionPoint;
            return true;
        }

        /// <summary>
        /// Shifts the world by the finger's movement on the touch plane since its setup point, on x
        /// and z only. Example: start (10, 0, 5), setup point (2, 0, 3) and current point (6, 0, 1)
        /// give (14, 0, 3) before clamping. Returns false and leaves the world alone when drag is
        /// off or the ray misses.
        /// </summary>
        protected bool MoveWorldWithTouch(TouchInfo touchInfo, Vector3 worldStartPosition)
        {
            if (!GameWorld.IsDragEnabled)
            {
                return false;
            }

            Vector3 p;
            Ray ray = GameWorld.CreateRayFromTouchPoint(touchInfo.Position);
            if (!GameWorld.GetWorldIntersectionPoint(ray, out p))
            {
                return false;
            }

            Vector3 originalIntersectionPoint = TouchPlainIntersectionPoints[touchInfo.FingerId];
            var worldMovePos = new Vector3(
                worldStartPosition.x + (p.x - originalIntersectionPoint.x),
                worldStartPosition.y,
                worldStartPosition.z + (p.z - originalIntersectionPoint.z)
            );
            // Listeners run before the move. VelocityTracker then gets the requested, unclamped
            // position with real time, which time scale does not affect.
            GameWorldSignals.MoveWorldWithTouch.dispatch();
            GameWorld.SetWorldPosition(worldMovePos);
            VelocityTracker.Update(worldMovePos, Time.realtimeSinceStartup);
            return true;
        }

        /// <summary>
        /// Moves a point by the finger's plane offset from the first touched point, as
        /// MoveWorldWithTouch does for the world, without moving the world.
        /// </summary>
        protected bool MoveVectorWithTouch(TouchInfo touchInfo, Vector3 startPosition, out Vector3 result)
        {
            // On a miss the result stays startPosition. Unlike the world drag, this does not check
            // IsDragEnabled.
            result = startPosition;
            Vector3 p;
            if (!GameWorld.GetWorldIntersectionPoint(GameWorld.CreateRayFromTouchPoint(touchInfo.Position), out p))
            {
                return false;
            }

            Vector3 originalIntersectionPoint = TouchPlainIntersectionPoints[touchInfo.FingerId];
            result = new Vector3(startPosition.x + (p.x - originalIntersectionPoint.x), startPosition.y,
                startPosition.z + (p.z - originalIntersectionPoint.z));
            return true;
        }
    }
}
