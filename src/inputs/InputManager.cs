/*
 * Gives the rest of the input code one touch source on every platform. Init picks a provider once:
 * real device touches when touch is supported, otherwise a left-mouse-button emulation of a single
 * finger. It then hooks Update to the global frame timer. Update advances the provider before
 * TouchHelper, so TouchHelper reads this frame's touch. TouchesCount and GetTouch need Init to
 * have run first.
 */
using System;
using UnityEngine;
using Mivotix.Di;
using Brirerix.utils;

namespace Brirerix.inputs
{
    public class InputManager : IInputManager
    {
        [Inject] public IGlobalTimer GlobalTimer;

        private InputProvider _inputProvider;

        public int TouchesCount => _inputProvider.TouchesCount;

        public Touch GetTouch(int index)
        {
            return _inputProvider.GetTouch(index);
        }

        public void Init()
        {
            if (!Input.touchSupported)
            {
                _inputProvider = new DesktopInputProvider();
            }
            else
            {
                _inputProvider = new DeviceInputProvider();
            }

            GlobalTimer.onFrame.add(Update);
        }

        public TouchHelper TouchHelper { get; } = new TouchHelper();

        public void Update()
        {
            _inputProvider?.Update();
            TouchHelper.Update(this);
        }

        private abstract class InputProvider
        {
            internal abstract void Update();

            internal abstract int TouchesCount { get; }

            internal abstract Touch GetTouch(int index);
        }

        /// <summary>
        /// Turns the left mouse button into finger 0, with one state per frame. A change of button
        /// state gives StartTouch or EndTouch for one frame; no change gives Touch while held and
        /// None while up. Example: press, hold still, move 5 pixels, release, then idle gives
        /// Began, Stationary, Moved, Ended, then no touch.
        /// </summary>
        private class DesktopInputProvider : InputProvider
        {
            private const int StateNone = 0;
            private const int StateTouch = 1;
            private const int StateStartTouch = 2;
            private const int StateEndTouch = 3;

            private Touch _touch;

            private int _state;
            private bool _isTouching;
            private Vector3 _lastPos;

            /// <summary>
            /// Ended is still reported on the release frame; only StateNone hides the touch.
            /// </summary>
            internal override int TouchesCount => _state != StateNone ? 1 : 0;

            internal override Touch GetTouch(int index)
            {
                if (_state == StateNone)
                {
                    throw new Exception("no touches");
                }

                if (index != 0)
                {
                    throw new Exception("invalid touch index " + index);
                }

                return _touch;
            }

            internal override void Update()
            {
                bool isTouching = Input.GetMouseButton(0);
                bool isTouchingPrevious = _isTouching;
                _isTouching = isTouching;
                if (_isTouching == isTouchingPrevious)
                {
                    _state = _isTouching ? StateTouch : StateNone;
                }
                else
                {
                    _state = _isTouching ? StateStartTouch : StateEndTouch;
                }

                _touch.fingerId = 0;
                _touch.deltaTime = Time.deltaTime;
                _touch.position = Input.mousePosition;
                // In StateNone no case runs, so the phase keeps its last value, but no touch is
                // exposed then.
                switch (_state)
                {
                    case StateStartTouch:
                        _touch.deltaPosition = Vector2.zero;
                        _touch.phase = TouchPhase.Began;
                        break;
                    case StateTouch:
                        _touch.deltaPosition = Input.mousePosition - _lastPos;
                        // Movement of under 2 pixels since the last frame counts as holding still.
                        if (_touch.deltaPosition.magnitude < 2.0f)
                        {
                            _touch.phase = TouchPhase.Stationary;
                        }
                        else
                        {
                            _touch.phase = TouchPhase.Moved;
                        }

                        break;
                    case StateEndTouch:
                        _touch.deltaPosition = Input.mousePosition - _lastPos;
                        _touch.phase = TouchPhase.Ended;
                        break;
                }

                _touch.rawPosition = _touch.position;
                // Stored every frame, even with the button up, so the first held frame measures
                // from the press position.
                _lastPos = _touch.position;
            }
        }

        /// <summary>
        /// Unity updates its own touch list, so this provider only forwards it.
        /// </summary>
        private class DeviceInputProvider : InputProvider
        {
            internal override int TouchesCount => Input.touchCount;

            internal override Touch GetTouch(int index)
            {
                return Input.GetTouch(index);
            }

            internal override void Update()
            {
            }
        }
    }
}
