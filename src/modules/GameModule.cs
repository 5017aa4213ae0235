/*
 * Base module that tracks lifecycle flags (initialized, activated, enabled) and signals each
 * transition. InitComplete, ready and Activate set their flag before dispatching, so listeners
 * already see the new state. Locking is delegated to a ConcurrentLock handed out by GetLock, and
 * IsLocked reads from it.
 */
using Brirerix.confs;
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.modules
{
    public class GameModule : ModuleAbstract, IGameModule
    {
        public Signal IsEnabledChangeSignal { get; } = new Signal();
        public Signal<bool> IsLockedChangeSignal { get; } = new Signal<bool>();

        /// <summary>
        /// Subclasses add conditions; in the base class, readiness is just activation.
        /// </summary>
        public virtual bool IsReady { get { return this.IsActivated; } }
        public bool IsInitialized { get; private set; }
        public bool IsActivated { get; private set; }
        public bool IsEnabled { get; private set; }
        public bool IsLocked { get { return this._locked.isLocked; } }

        private readonly ConcurrentLock _locked = new ConcurrentLock(false);

        public ConcurrentLock GetLock() { return this._locked; }

        public override void Destroy()
        {
            base.Destroy();

            // Clears the listeners of the two signals this class owns, after base teardown.
            this.IsLockedChangeSignal.removeAll();
            this.IsEnabledChangeSignal.removeAll();
        }

        public void InitComplete()
        {
            IsInitialized = true;
            this.InitializeSignal.dispatch();
        }

        protected void ready()
        {
            // The hook runs before ReadySignal, so subclass setup is done when listeners react.
            this._ready();
            this.ReadySignal.dispatch();
        }

        protected virtual void _ready() {}

        public override void Activate()
        {
            IsActivated = true;

            this.changeEnabled(true);

            this.ActivateSignal.dispatch();
        }

        private void changeEnabled(bool v)
        {
            IsEnabled = v;
            this.IsEnabledChangeSignal.dispatch();
        }
    }

    /// <summary>
    /// Plain holder for an access flag, usable as a module's Info.
    /// </summary>
    public class AccessInfo : IAccessableInfo
    {
        public bool isAccess { get; set; }
    }
}
