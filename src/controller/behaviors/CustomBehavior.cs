/*
 * Lifecycle base that keeps the requested enabled or disabled state apart from initialization.
 * Enable and Disable called before Init only record the state, and Init runs the init hook and
 * then the enable hook if the behavior was enabled. Destroy first disables an enabled behavior,
 * then calls destroy only once, and a destroyed behavior ignores Init.
 */
namespace Brirerix.controller.behaviors {
    public class CustomBehavior {
        private bool _isInited;
        private BehStates _state = BehStates.Disabled;

        public BehStates BehaviorState => _state;

        public void Enable() {
            if (_state == BehStates.Enabled) return;
            _state = BehStates.Enabled;
            // Before Init the state is only recorded, and Init applies it later.
            if (!_isInited) return;
            enable();
        }
        protected virtual void enable() { }
        protected virtual void disable() { }

        public bool IsDestroyed => _state == BehStates.Destroyed;

        public void Disable() {
            if (_state == BehStates.Disabled) return;
            _state = BehStates.Disabled;
            if (!_isInited) return;
            disable();
        }
        public void Destroy() {
            if (IsDestroyed) return;
            // Disable runs the disable hook only if Init has run, so a behavior that was never
            // inited goes straight to destroy.
            if (_state == BehStates.Enabled) Disable();
            _state = BehStates.Destroyed;
            destroy();
        }

        protected virtual void destroy() { }

        public void Init() {
            if (_isInited || _state == BehStates.Destroyed) return;

            _isInited = true;
            init();
           if (_state == BehStates.Enabled) enable();
        }

        protected virtual void init() { }
    }
}
