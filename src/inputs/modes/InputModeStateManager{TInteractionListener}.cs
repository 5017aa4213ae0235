/*
 * Drives a set of touch input-mode states. Subclasses register up to eight states by id through
 * AddState, which gives each state this manager and the same touch info, ray and
 * intersection-point arrays. Each Update first refreshes those shared touch infos from the touch
 * helper, then lets the current state act on them. SetState stops the old state before starting
 * the new one. CurrentState must be assigned before the first Update or SetState, since both call
 * it directly.
 */
using System;
using UnityEngine;

namespace Brirerix.inputs.modes
{
    public class InputModeStateManager<TInteractionListener> where TInteractionListener : IInputModeInteractionListener
    {
        private readonly TInteractionListener _interactionListener;

        /// <summary>
        /// Built once in the constructor with FingerId equal to the slot index, so slot 3 tracks
        /// finger 3.
        /// </summary>
        private readonly TouchInfo[] _touchInfos = new TouchInfo[8];
        private readonly Ray[] _touchRays = new Ray[8];
        private readonly Vector3[] _touchPlainIntersectionPoints = new Vector3[8];
        
        /// <summary>
        /// Indexed by state id, so ids 0 to 7 are valid; an id never passed to AddState stays null
        /// and GetState rejects it.
        /// </summary>
        private readonly InputModeState<TInteractionListener>[] _states = new InputModeState<TInteractionListener>[8];

        public InputModeState<TInteractionListener> CurrentState;
        
        public InputModeStateManager(InputModeStateManager.Context context, TInteractionListener interactionListener)
        {
            Context = context;
            _interactionListener = interactionListener;

            for (var i = 0; i < _touchInfos.Length; i++)
            {
                _touchInfos[i] = new TouchInfo
                {
                    FingerId = i
                };
            }           
        }

        public InputModeStateManager.Context Context { get; }
        public TInteractionListener InteractionListener => _interactionListener;

        public void Reset()
        {
            // Clears only the touch infos; the current state is kept.
            for (var i = 0; i < _touchInfos.Length; i++)
            {
                _touchInfos[i].Reset();
            }
        }
        
        /// <summary>
        /// Registering an id twice replaces the earlier state; an id outside 0 to 7 fails on the
        /// array index.
        /// </summary>
        protected void AddState(int id, InputModeState<TInteractionListener> state)
        {
            state.Manager = this;
            state.TouchInfos = _touchInfos;
            state.TouchPlainIntersectionPoints = _touchPlainIntersectionPoints;
            state.TouchRays = _touchRays;
            _states[id] = state;
        }
        
        public void Update(TouchHelper touchHelper)
        {
            TouchInfo.UpdateTouchInfos(_touchInfos, touchHelper);
            
            CurrentState.Update();
        }
        
        public InputModeState<TInteractionListener> GetState(int id)
        {
            if (id < 0 || id >= _states.Length)
            {
                throw new ArgumentException("invalid state id:" + id);
            }

            var state = _states[id];
            if (state == null)
            {
                throw new ArgumentException("invalid state id:" + id);
            }

            return state;
        }

        public T GetState<T>(int id) where T : InputModeState<TInteractionListener>
        {
            var state = GetState(id);
            
            // A registered state of another type throws rather than returning null.
            if (state is T state1)
            {
                return state1;
            }
            
            throw new ArgumentException($"state with id:{id} does not match expected type:{typeof(T).Name}");
        }

        public void SetState(int id)
        {
            SetState(GetState(id));
        }
        
        public void SetState(InputModeState<TInteractionListener> state)
        {
            if (state == null)
            {
                throw new ArgumentException("state is null");
            }
            
            // Setting the state that is already current does nothing, so its OnStop and OnStart
            // are not called again.
            if (CurrentState != state)
            {
                CurrentState.OnStop();
                CurrentState = state;
                CurrentState.OnStart();
            }
        }
    }
}
