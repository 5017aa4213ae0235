/*
 * Runs a one- or two-finger gesture that pans the game world and zooms the camera; subclasses
 * supply ZoomCamera and OnTouchEnd. Touches holds the participating TouchInfo objects, and up to
 * two of them sit in the _touch0 and _touch1 slots that drive the gesture. Each Update drops
 * inactive touches, refills the slots and adds touches accepted by SetupNewTouch. It then either
 * rebases the gesture after a slot change, or pans and zooms from the fingers' movement. OnStart
 * expects at least two entries already in Touches, and OnStop empties it.
 */
using UnityEngine;
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.inputs.modes
{
    public abstract class InputModeStateZoom<TInteractionListener> : InputModeState<TInteractionListener>
        where TInteractionListener : IInputModeInteractionListener
    {
        /// <summary>
        /// World position captured whenever the slots change; MoveWorldWithTouch uses it as the pan
        /// anchor.
        /// </summary>
        public Vector3 WorldStartPosition;

        public readonly List<TouchInfo> Touches = new List<TouchInfo>(8);
        private TouchInfo _touch0;
        private TouchInfo _touch1;
        /// <summary>
        /// Screen distance between the two slotted fingers at the last measurement, or 0 while a
        /// slot is empty. Zoom deltas are measured against it.
        /// </summary>
        private float _distance;
        protected abstract void ZoomCamera(float distanceBetweenFingersDelta);
        protected abstract void OnTouchEnd();

        protected InputModeStateZoom()
        {
        }

        /// <summary>
        /// Reading Touches[0] and Touches[1] throws if fewer than two touches were added before the
        /// state starts.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            _touch0 = Touches[0];
            _touch1 = Touches[1];

            GameWorld.KillGameWorldTween(0);
            GameWorld.KillGameWorldTween(1);

            UpdateDistance();
        }

        private void UpdateDistance()
        {
            _distance = _touch0 != null && _touch1 != null ? Mat.Distance(_touch0.Position.x, _touch0.Position.y, _touch1.Position.x, _touch1.Position.y) : 0;
        }

        public override void OnStop()
        {
            Touches.Clear();
            _touch0 = null;
            _touch1 = null;
            _distance = 0;
        }

        public override void Update()
        {
            bool needRecalculateStates = false;
            // i advances only when nothing was removed, so the entry that FastRemove leaves at
            // index i is checked too.
            for (int i = 0; i < Touches.Count;)
            {
                TouchInfo t = Touches[i];
                if (!t.IsActive)
                {
                    Touches.FastRemove(i);
                    if (t == _touch0)
                    {
                        needRecalculateStates = true;
                        _touch0 = null;
                    }
                    if (t == _touch1)
                    {
                        needRecalculateStates = true;
                        _touch1 = null;
                    }
                }
                else
                {
                    i++;
                }
            }
            // Keeps a lone remaining finger in _touch0, which the single-finger pan below reads.
            if (_touch0 == null && _touch1 != null)
            {
                _touch0 = _touch1;
                _touch1 = null;
            }
            if (_touch0 == null || _touch1 == null)
            {
                for (int i = 0, c = Touches.Count; i < c; i++)
                {
                    TouchInfo t = Touches[i];
                    // With both slots empty a touch fills only _touch0, so one finger never
                    // occupies both slots.
                    if (t != _touch0 && t != _touch1)
                    {
                        if (_touch0 == null)
                        {
                            _touch0 = t;
                            needRecalculateStates = true;
                        }
                        else if (_touch1 == null)
                        {
                            _touch1 = t;
                            needRecalculateStates = true;
                        }
                    }
                }
            }

            // Picks up fingers that touched down while the state was running, as accepted by
            // SetupNewTouch.
            for (int i = 0, c = TouchInfos.Length; i < c; i++)
            {
                TouchInfo t = TouchInfos[i];
                if (SetupNewTouch(t, true))
                {
                    Touches.Add(t);
                    if (_touch0 == null)
                    {
                        _touch0 = t;
                        needRecalculateStates = true;
                    }
                    if (_touch1 == null)
                    {
                        _touch1 = t;
                        needRecalculateStates = true;
                    }
                }
            }
            // With no fingers left, control passes to OnTouchEnd and nothing else runs this frame.
            if (Touches.Count == 0)
            {
                OnTouchEnd();
                return;
            }
            // After any slot change, the pan anchor, intersection points and baseline distance are
            // reset. The next delta then starts from the new finger pair instead of jumping.
            if (needRecalculateStates)
            {
                WorldStartPosition = GameWorld.GetWorldPosition();
                if (_touch0 != null)
                {
                    SetupTouchIntersectionPoints(_touch0);
                }
                UpdateDistance();
            }
            else
            {
                if (_touch0 == null)
                {
                    return;
                }
                if (_touch1 == null)
                {
                    if (_touch0.Phase == TouchPhase.Moved)
                    {
                        MoveWorldWithTouch(_touch0, WorldStartPosition);
                    }
                    return;
                }

                if (_touch0.Phase == TouchPhase.Stationary && _touch1.Phase == TouchPhase.Stationary)
                {
                    return;
                }

                // A finger counts as moving along an axis only when its delta differs from 0 by
                // more than the 0.5 tolerance passed to Mat.isEqual. For example, deltas (3,2) and
                // (4,1) agree on both axes and pan the world, while (3,2) and (-4,1) disagree on
                // x, so only the zoom check runs.
                bool oneDirectionX = !Mat.isEqual(_touch0.DeltaPosition.x, 0, 0.5f)
                                     && !Mat.isEqual(_touch1.DeltaPosition.x, 0, 0.5f)
                                     &&
                                     ((_touch0.DeltaPosition.x > 0) == (_touch1.DeltaPosition.x > 0));
                bool oneDirectionY = !Mat.isEqual(_touch0.DeltaPosition.y, 0, 0.5f)
                                     && !Mat.isEqual(_touch1.DeltaPosition.y, 0, 0.5f)
                                     &&
                                     ((_touch0.DeltaPosition.y > 0) == (_touch1.DeltaPosition.y > 0));

                float distanceBeforeMove = _distance;
                if (oneDirectionX && oneDirectionY)
                {
                    MoveWorldWithTouch(_touch0, WorldStartPosition);
                }
                // Zoom is checked even after a pan. For example, fingers at (0,0) and (300,400)
                // are 500 apart; if the second moves to (360,480), the distance becomes 600 and
                // ZoomCamera receives 100. Changes within 0.001 are ignored.
                UpdateDistance();
                if (!Mat.isEqual(_distance - distanceBeforeMove, 0, 0.001f))
                {
                    ZoomCamera(_distance - distanceBeforeMove);
                }
            }
        }
    }
}
