/*
 * Runs registered callbacks for UI mediators on every frame in which the mediator's game object is
 * active in the hierarchy, and drops mediators that are destroyed or have lost their game object.
 * Callbacks are grouped in one Signal per mediator. Firing does not unregister them, so they keep
 * running on each active frame until Remove or RemoveAll takes them out. The handler is hooked to
 * Timer.onFrame only while at least one mediator is registered: Add subscribes when the map is
 * empty, and Remove or RemoveAll unsubscribes when the last entry goes.
 */
using System;
using System.Collections.Generic;
using Brirerix.utils;
using org.osflash.signals;
using Mivotix.Di;

namespace Brirerix.gui.controls
{
    public class UIWaitActivateHandler
    {
        [Inject]
        public IGlobalTimer Timer;

        /// <summary>
        /// One Signal per mediator; an entry is dropped once its listeners are gone.
        /// </summary>
        private Dictionary<IUIMediator, Signal> _map;
        /// <summary>
        /// Scratch lists are reused across frames so onFrame does not allocate on each tick; they
        /// are emptied after use.
        /// </summary>
        private List<IUIMediator> _toRemove;
        private List<Signal> _toDispatch;
        
        public void Add(IUIMediator iui, Action action)
        {
            if (iui == null || iui.gameObject == null)
                return;
            if (action == null)
                return;
            if (_map == null)
                _map = new Dictionary<IUIMediator, Signal>();
            // Subscribes only on the change from empty to non-empty, so onFrame is attached once
            // no matter how many mediators are added.
            if (_map == null || _map.Count == 0)
            {
                Timer.onFrame.add(this.onFrame);
            }
            if (!_map.ContainsKey(iui))
                _map[iui] = new Signal();
            _map[iui].add(action);
        }

        private void onFrame()
        {
            // Changes are collected first and applied after the loop, because removing from _map,
            // or a listener altering it, while Keys is being enumerated would break the
            // enumeration.
            foreach (IUIMediator iui in _map.Keys)
            {
                if (iui.State == UiMediatorState.Destroyed || iui.gameObject == null)
                {
                    if (_toRemove == null)
                        _toRemove = new List<IUIMediator>();
                    _toRemove.Add(iui);
                }
                else if (iui.gameObject.activeInHierarchy)
                {
                    if (_toDispatch == null)
                        _toDispatch = new List<Signal>();
                    _toDispatch.Add(_map[iui]);
                }
            }
            if (_toDispatch != null && _toDispatch.Count > 0)
            {
                foreach (Signal signal in _toDispatch)
                {
                    signal.dispatch();
                }
                _toDispatch.Clear();
            }
            if (_toRemove != null && _toRemove.Count > 0)
            {
                foreach (IUIMediator iui in _toRemove)
                {
                    this.RemoveAll(iui);
                }
                _toRemove.Clear();
            }
        }

        public void Remove(IUIMediator iui, Action action)
        {
            if (iui == null)
                return;
            if (action == null)
                return;
            if (_map == null)
                return;
            if (!_map.ContainsKey(iui))
                return;
            
            _map[iui].remove(action);
            
            if (_map[iui].numListeners <= 0)
            {
                _map.Remove(iui);
                
                if (_map.Count == 0)
                {
                    Timer.onFrame.remove(this.onFrame);
                }
            }
        }
        
        public void RemoveAll(IUIMediator iui)
        {
            if (iui == null)
                return;
            if (_map == null)
                return;
            if (!_map.ContainsKey(iui))
                return;
            
            _map[iui].removeAll();
            _map.Remove(iui);
            
            if (_map.Count == 0)
            {
                Timer.onFrame.remove(this.onFrame);
            }
        }
    }
}
