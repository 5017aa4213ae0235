/*
 * Idle input state that waits for fingers to touch the world. Each Update vets the first 8 touch
 * slots with SetupNewTouch and hands the ones that pass to the subclass, but only when at least
 * one passes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.inputs.modes
{
    public abstract class InputModeStateNone<TInteractionListener> : InputModeState<TInteractionListener> where TInteractionListener : IInputModeInteractionListener
    {
        private readonly bool _checkNewTouchPhaseIsInBeganState;
        /// <summary>
        /// Reused every frame; its contents are replaced on the next Update and cleared on stop.
        /// </summary>
        public List<TouchInfo> NewTouches { get; } = new List<TouchInfo>(8);

        public InputModeStateNone(bool checkNewTouchPhaseIsInBeganState = true)
        {
            _checkNewTouchPhaseIsInBeganState = checkNewTouchPhaseIsInBeganState;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Any finger still down when the state starts is marked ignored, so a touch carried
            // over from the previous state is not taken as new, even when Began is not required.
            for (int j = 0, n = 8; j < n; j++)
            {
                TouchInfo t = TouchInfos[j];
                if (t.Phase != TouchPhase.Ended)
                {
                    TouchInfos[j].IsIgnored = true;
                }
            }
        }

        public override void OnStop()
        {
            NewTouches.Clear();
        }

        public override void Update()
        {
            NewTouches.Clear();
            for (int i = 0, n = 8; i < n; i++)
            {
                TouchInfo info = TouchInfos[i];
                if (SetupNewTouch(info, _checkNewTouchPhaseIsInBeganState))
                {
                    NewTouches.Add(info);
                }
            }

            if (NewTouches.Count == 0)
            { 
                return;
            }

            OnNewTouchesRecieved(NewTouches);
        }

        protected abstract void OnNewTouchesRecieved(List<TouchInfo> newTouches);
    }
}
