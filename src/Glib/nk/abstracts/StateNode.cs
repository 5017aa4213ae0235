/*
 * Node of a hierarchical state machine: each node registers child states by id and holds at most
 * one active child. A change deactivates the current child and its active descendants, then links
 * the new child to this node and shares its context. It then activates the child and finally calls
 * the _onStateChanged hook. A child can schedule a replacement that its parent applies later, and
 * destroy tears down the whole subtree.
 */
using System;
using System.Collections.Generic;

namespace Glib.nk.abstracts
{
    //класс для работы со стейт-машинами
    public class StateNode
    {
        /// <summary>
        /// Incremented by every changeState call, so an outer call can see that deactivation or
        /// activation started a nested change and stop, letting the nested change win.
        /// </summary>
        private int __changeStateCallId;

        private object _context;
        private StateNode _parent;
        private string _stateId;
        private StateNode _state;
        private bool _reactivateStates;
        private bool _isDestroyed;

        private StateNode _scheduledState;
        private object _scheduledStateData;

        /// <summary>
        /// Child states keyed by stateId; set to null by destroy, which is why lookups check it.
        /// </summary>
        private Dictionary<string, StateNode> _statesMap = new Dictionary<string, StateNode>();

        public StateNode(string stateId)
        {
            _stateId = stateId;
        }

        public StateNode() : this(null)
        {
        }

        public StateNode scheduledState
        {
            get { return _scheduledState; }
        }

        public object scheduledStateData
        {
            get { return _scheduledStateData; }
        }

        public bool hasScheduledStateChange
        {
            get { return _scheduledState != null; }
        }

        public virtual StateNode state
        {
            get { return _state; }
        }

        public virtual StateNode parent
        {
            get { return _parent; }
        }

        public virtual string stateId
        {
            get { return _stateId; }
        }

        public virtual object context
        {
            get { return _context; }
        }

        public virtual bool reactivateStates
        {
            get { return _reactivateStates; }
            set { _reactivateStates = value; }
        }

        public virtual bool isDestroyed
        {
            get { return _isDestroyed; }
        }

        public virtual void setStateId(string value)
        {
            _stateId = value;
        }

        public virtual void setContext(object value)
        {
            _context = value;
        }

        public virtual void addState(StateNode state)
        {
            if (state == null)
            {
                throw new ArgumentException("state can not be null");
            }
            // A second state with the same id replaces the first.
            _statesMap[state.stateId] = state;
        }

        public virtual StateNode getStateById(string id)
        {
            return (_statesMap != null && _statesMap.ContainsKey(id))
                ? _statesMap[id]
                : null;
        }

        public virtual void changeStateById(string id, object data)
        {
            if (id == null)
            {
                throw new ArgumentException("id can not be null");
            }
            if (_statesMap == null)
            {
                return;
            }
            StateNode newState;
            // An unknown id leaves the current state unchanged without error.
            _statesMap.TryGetValue(id, out newState);
            if (newState != null)
            {
                changeState(newState, data);
            }
        }

        public void changeStateById(string id)
        {
            changeStateById(id, null);
        }

        public virtual void changeState(StateNode state, object data)
        {
            if (state == null)
            {
                throw new ArgumentException("state can not be null");
            }
            // Changing to the current state does nothing unless reactivateStates is true; then the
            // same node is deactivated and activated again.
            if (!_reactivateStates && _state != null && _state == state)
            {
                return;
            }
            // Example: if the old state's onDeactivate calls changeState(B) on this node, the
            // counter moves from 1 to 2. The nested call finishes, and this call sees 1 != 2 and
            // returns without overwriting _state.
            var changeStateCallId = ++__changeStateCallId;
            if (_state != null)
            {
                _state.onDeactivate();
            }
            if (isDestroyed || changeStateCallId != __changeStateCallId)
            {
                return;
            }
            _state = state;
            // Parent and context are set before onActivate so the activated state can use them;
            // deactivation clears them again.
            _state._parent = this;
            _state.setContext(context);
            _state.onActivate(data);
            if (isDestroyed || changeStateCallId != __changeStateCallId)
            {
                return;
            }
            // Runs only if activation neither destroyed this node nor started another change.
            _onStateChanged(_state);
        }

        public void changeState(StateNode state)
        {
            changeState(state, null);
        }

        protected virtual void _onStateChanged(StateNode newState) {}

        /// <summary>
        /// Only records the request; a later call replaces an earlier one, and nothing changes
        /// until _applyScheduledStateChange runs.
        /// </summary>
        public virtual void scheduleStateChange(StateNode state, object data)
        {
            _scheduledState = state;
            _scheduledStateData = data;
        }

        public void scheduleStateChange(StateNode state)
        {
            scheduleStateChange(state, null);
        }

        /// <summary>
        /// Called on the child, which is replaced through its parent. The schedule is cleared first
        /// so a new schedule made during the change is kept. Without a parent the request is
        /// dropped.
        /// </summary>
        protected virtual void _applyScheduledStateChange()
        {
            if (hasScheduledStateChange)
            {
                var state = _scheduledState;
                var data = _scheduledStateData;
                resetScheduledStateChange();
                if (parent != null)
                {
                    parent.changeState(state, data);
                }
            }
        }

        public virtual void resetScheduledStateChange()
        {
            _scheduledState = null;
            _scheduledStateData = null;
        }

        public virtual void onActivate(object data) {}

        public void onActivate()
        {
            onActivate(null);
        }

        /// <summary>
        /// Clears this node's links and recursively deactivates the active descendants; registered
        /// states stay in the map and the scheduled change is kept.
        /// </summary>
        public virtual void onDeactivate()
        {
            _parent = null;
            _context = null;
            if (_state != null)
            {
                _state.onDeactivate();
            }
            _state = null;
        }

        public virtual void destroy()
        {
            // Marked first so a changeState in progress on this node stops at its next check.
            _isDestroyed = true;
            _parent = null;
            _context = null;
            if (_state != null)
            {
                _state.onDeactivate();
            }
            _state = null;
            if (_statesMap != null)
            {
                foreach (var state in _statesMap.Values)
                {
                    state.destroy();
                }
            }
            _statesMap = null;
            resetScheduledStateChange();
        }

    }

}
