/*
 * Drives UpdateFrame and LateUpdateFrame on registered animation components from the application's
 * update signals. Register and Unregister only record a pending change in _changes, and each
 * Update and LateUpdate applies those changes to _targets before it iterates. The signals are
 * hooked on the first Register or Unregister call, so AppSignals must already be injected and
 * AppData.Application set by then.
 */
namespace Brirerix.animations.view
{
    using Brirerix.app;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class AnimationUpdateBehavior
    {
        [Inject]
        public AppSignals AppSignals;
        private bool Inited;
        /// <summary>
        /// Holds the live set of components, keyed and valued by the same component.
        /// </summary>
        private Dictionary<IAnimationComponent, IAnimationComponent> _targets = new Dictionary<IAnimationComponent, IAnimationComponent>();
        /// <summary>
        /// Holds pending changes: true adds the component and false removes it. A later call for
        /// the same component overwrites an earlier one, so Register followed by Unregister in one
        /// frame leaves it unregistered.
        /// </summary>
        private Dictionary<IAnimationComponent, bool> _changes = new Dictionary<IAnimationComponent, bool>();

        private void Init()
        {
            Inited = true;
            AppSignals.Update.add(Update);
            AppSignals.LateUpdate.add(LateUpdate);
        }

        public bool IsRegister(IAnimationComponent mc)
        {
            // This checks only the applied set, so right after Register it returns false until the
            // next Update or LateUpdate applies the change.
            return _targets.ContainsKey(mc);
        }

        public void Register(IAnimationComponent mc)
        {
            if (!Inited)
            {
                Init();
            }

            _changes[mc] = true;
        }

        public void Unregister(IAnimationComponent mc)
        {
            if (!Inited)
            {
                Init();
            }

            _changes[mc] = false;
        }

        private void Update()
        {
            actualizeTargets();
            // Register or Unregister calls made inside UpdateFrame change only _changes, never the
            // collection being enumerated, and take effect at the next update.
            foreach (IAnimationComponent mc in _targets.Values)
            {
                mc.UpdateFrame();
            }
        }

        private void actualizeTargets()
        {
            foreach (IAnimationComponent key in _changes.Keys)
            {
                if (_changes[key])
                {
                    _targets[key] = key;
                }
                else
                {
                    _targets.Remove(key);
                }
            }

            _changes.Clear();
        }

        private void LateUpdate()
        {
            actualizeTargets();
            foreach (IAnimationComponent mc in _targets.Values)
            {
                mc.LateUpdateFrame();
            }
        }
    }
}
