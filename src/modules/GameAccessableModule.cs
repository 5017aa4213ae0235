/*
 * Gates a module behind an access flag kept in the shared Info object. On Activate it calls ready
 * at once if access is already granted. Otherwise it listens on a trigger handler built from
 * Trigger, or grants access straight away when there is no trigger. IsReady needs both base
 * activation and that flag.
 */
using Brirerix.catalystEvent;
using Brirerix.confs;
using Mivotix.Di;
using org.osflash.signals;

namespace Brirerix.modules
{
    public class GameAccessableModule : GameModule, IGameAccessableModule
    {
        [Inject]
        public GameEventsMng events = null;

        /// <summary>
        /// With no Info, reads give false and writes are dropped.
        /// </summary>
        public virtual bool isAccess { get { return this.Info != null && this.Info.isAccess; } set { if (this.Info != null) this.Info.isAccess = value; } }

        public override bool IsReady { get { return base.IsReady && this.isAccess; } }

        public IAccessableInfo Info = null;
        public TriggerInfo Trigger = null;

        private TriggerHandler _activateHandler = null;

        public override void Activate()
        {
            base.Activate();

            if (isAccess)
                ready();
            else if (Trigger != null)
            {
                // The handler comes from GameEventsMng. It calls triggerComplete, which is empty
                // here, so subclasses decide what a finished trigger does.
                _activateHandler = events.triggerHandler_byInfo(Trigger);
                _activateHandler.add(triggerComplete);
                _activateHandler.listen();
            }
            else
                accessComplete(true);
        }

        protected virtual void accessComplete(bool success)
        {
            // Access is set even when success is false. Only on success is the trigger handler
            // destroyed and AccessSignal dispatched.
            isAccess = true;
            if (success)
            {
                if (_activateHandler != null)
                    _activateHandler.destroy();
                _activateHandler = null;

                AccessSignal.dispatch();
            }
        }

        protected virtual void triggerComplete(){}
    }
}
