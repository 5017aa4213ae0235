/*
 * Runs queued task transitions each tick, using integer groups so transitions that touch the same
 * group run one after another. Pending transitions wait in _transitions. Update first drops
 * finished transitions from _executed, then starts each pending one whose finding groups are not
 * blocked. A transition's setting groups block the later ones in list order. Finished or cleared
 * transitions go back to a per-type pool that GetTransition draws from. The tick subscription is
 * active only while transitions remain.
 */
namespace Brirerix.controller.behaviors.taskTransitions
{
    using System;
    using System.Collections.Generic;
    using Brirerix.controller.behaviors;
    using global::Glib.src.utils;

    public class TransitionsBehavior : CustomBehavior
    {
        /// <summary>
        /// Must be assigned before StartProcess, which throws when it is null.
        /// </summary>
        public ITickDispatcher TickDispatcher;

        List<ITaskTransition> _executed = new List<ITaskTransition>();
        List<ITaskTransition> _transitions = new List<ITaskTransition>();
        /// <summary>
        /// Rebuilt from scratch on each Update and used only as a set of group ids.
        /// </summary>
        Dictionary<int, bool> _blocked = new Dictionary<int, bool>();

        /// <summary>
        /// Pool of reset transitions keyed by exact runtime type. It is created lazily on first
        /// use.
        /// </summary>
        Dictionary<Type, List<ITaskTransition>> _store;
        bool _inProcess;


        #region API
        /// <summary>
        /// Only queues the transition. Ticking begins with StartProcess, or with enable when the
        /// queue is not empty.
        /// </summary>
        public void AddTransition(ITaskTransition t)
        {
            if (t == null)
                return;

            _transitions.Add(t);
        }

        /// <summary>
        /// Only affects pending transitions. One that has already started stays in _executed, and a
        /// removed transition is reset but not pooled.
        /// </summary>
        public void RemoveTransition(ITaskTransition t)
        {
            if (t == null)
                return;
            int index = _transitions.IndexOf(t);
            if (index == -1)
                return;

            _transitions.RemoveAt(index);
            t.Reset();
        }

        /// <summary>
        /// Calling this again while running does nothing. The immediate Update lets unblocked
        /// transitions start at once instead of on the next tick.
        /// </summary>
        public void StartProcess()
        {
            if (TickDispatcher == null)
                throw new Exception("TickDispatcher==null");

            if (_inProcess)
                return;

            _inProcess = true;

            TickDispatcher.TICK.add(Update);
            TickDispatcher.Start();

            Update();
        }
        #endregion


        #region MAIN
        void Update()
        {
            int i = 0;
            // First pass: finished transitions are recycled, and running ones mark their setting
            // groups as blocked for this tick.
            while (i < _executed.Count)
            {
                ITaskTransition exec_t = _executed[i];
                if (exec_t.IsDone() == true)
                {
                    // The index is not advanced after RemoveAt, because the next item has shifted
                    // into position i.
                    _executed.RemoveAt(i);
                    TransitionComplete(exec_t);
                }
                else
                {
                    GroupsToBlocked(exec_t.SettingGroups);
                    i++;
                }
            }


            i = 0;
            // Second pass: queued transitions start in list order unless a group they look for is
            // blocked.
            while (i < _transitions.Count)
            {
                ITaskTransition new_t = _transitions[i];
                if (IsBlocked(new_t.FindingGroups) == false)
                {
                    _transitions.RemoveAt(i);
                    _executed.Add(new_t);
                    new_t.Start();
                }
                else
                {
                    i++;
                }
                // Runs after the start decision, so a transition never blocks itself but does
                // block later ones. For example, with A setting {2} and B finding {2}, A starts
                // and B waits even though A began this same tick.
                GroupsToBlocked(new_t.SettingGroups);
            }

            _blocked.Clear();

            // Once nothing is pending or running, the tick subscription is dropped until
            // StartProcess is called again.
            if (_transitions.Count == 0 && _executed.Count == 0)
                StopProcess();
        }

        void GroupsToBlocked(int[] groups)
        {
            // A null or empty group array neither blocks nor is blocked.
            if (groups != null && groups.Length > 0 )
                foreach (int g in groups)
                    _blocked[g] = true;
        }

        bool IsBlocked(int[] groups)
        {
            if (groups != null && groups.Length > 0)
                foreach (int g in groups)
                    if (_blocked.ContainsKey(g))
                        return true;

            return false;
        }

        void TransitionComplete(ITaskTransition t)
        {
            SetTransition(t);
        }
        #endregion


        #region STORE
        /// <summary>
        /// Every transition passed in is reset, even one that is then not pooled because the
        /// behaviour is destroyed. The Contains check keeps a transition from entering the pool
        /// twice.
        /// </summary>
        public void SetTransition(ITaskTransition t)
        {
            if (t == null)
                return;

            t.Reset();
            if (IsDestroyed)
                return;

            if (_store == null)
                _store = new Dictionary<Type, List<ITaskTransition>>();

            Type type = t.GetType();
            if (!_store.ContainsKey(type))
                _store[type] = new List<ITaskTransition>();

            if (!_store[type].Contains(t))
                _store[type].Add(t);
        }

        void StopProcess()
        {
            if (_inProcess == false)
                return;

            TickDispatcher.Stop();
            TickDispatcher.TICK.remove(Update);

            _inProcess = false;
        }

        /// <summary>
        /// Both pending and running transitions are reset into the pool rather than discarded, and
        /// then ticking stops.
        /// </summary>
        public void Reset()
        {
            _blocked.Clear();

            foreach(var t in _transitions)
            {
                TransitionComplete(t);
            }
            _transitions.Clear();

            foreach(var t in _executed)
            {
                TransitionComplete(t);
            }
            _executed.Clear();
            StopProcess();
        }
        #endregion


        #region OVERRIDE
        protected override void enable()
        {
            base.enable();
            if (_transitions.Count > 0)
                StartProcess();
        }

        protected override void disable()
        {
            // Clears everything before the base disable runs, so no transition is left ticking
            // while disabled.
            Reset();
            base.disable();
        }
        #endregion


        #region HELPERS
        /// <summary>
        /// Reuses the oldest pooled instance of exactly type T, or else creates a new T. A pooled
        /// subclass instance is never returned for a base type.
        /// </summary>
        public T GetTransition<T>() where T : ITaskTransition, new()
        {
            Type type = typeof(T);
            if (_store != null && _store.ContainsKey(type))
            {
                var list = _store[type];
                if (list.Count > 0)
                {
                    ITaskTransition f = list[0];
                    list.RemoveAt(0);
                    return (T)f;
                }
            }

            return new T();
        }
        #endregion
    }
}
