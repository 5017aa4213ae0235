/*
 * Shared base for root UI commands. It holds the injected proxy, injector and process builder,
 * plus the manager passed to Init. It keeps one registered data object per unique key. It also
 * tracks at most one open or close transition per key, resetting the old one before dropping it.
 */
using Mivotix.Di;
using Brirerix.controller.utils;
using Brirerix.Glib.utils.commands;
using Glib.utils;
using Brirerix.gui.controls;

namespace Brirerix.gui.core
{
    public class CmdRootUIBase
    {
        [Inject]
        public IInjector Injector;

        [Inject]
        public UIRootMngProxy UIRootMngProxy;
		[Inject]
		public ProcessBuilder ProcessBuilder;

		protected IUIRootManager _mng;

        public CmdRootUIBase()
        {
        }

        /// <summary>
        /// Subclasses use _mng, so Init must run before they open or close anything.
        /// </summary>
        public virtual void Init(IUIRootManager mng)
        {
            _mng = mng;
        }

        protected void registerData(UIRootData data)
        {
            // Re-registering a key first unregisters the old data from the conflict controller, so
            // stale data does not stay in conflict checks.
            if (UIRootMngProxy.RootDataPools.Get(data.UniKey) != null)
            {
                UIRootMngProxy.ConflictController.Unregister(UIRootMngProxy.RootDataPools[data.UniKey]);
                UIRootMngProxy.RootDataPools.Remove(data.UniKey);
            }

            // Dictionary.Add throws on a duplicate key, so the removal above is required.
            UIRootMngProxy.RootDataPools.Add(data.UniKey, data);
        }

        protected void ResetCurrentTransition(string uniKey)
        {
            if (string.IsNullOrEmpty(uniKey))
            {
                return;
            }

            IAsyncCom transition = UIRootMngProxy.Transitions.Get(uniKey);
            if (transition != null)
            {
				// The old process is reset through the builder before its entry is dropped.
				ProcessBuilder.ResetProcess(transition);
                UIRootMngProxy.Transitions.Remove(uniKey);
            }
        }

        protected IAsyncCom getTransitionToOpen(IUiRootMediator ui,UIRootData rootData)
        {
			IAsyncCom transition = ProcessBuilder.GetOpenRootProcess(ui, rootData);
            // The indexer overwrites any earlier transition for the key. Callers reset that one
            // first through ResetCurrentTransition.
            UIRootMngProxy.Transitions[rootData.UniKey] = transition;
            return transition;
        }


        protected IAsyncCom getTransitionToClose(IUiRootMediator ui, UIRootData rootData)
        {
			IAsyncCom transition = ProcessBuilder.GetCloseRootProcess(ui, rootData);
            UIRootMngProxy.Transitions[rootData.UniKey] = transition;
            return transition;
        }
    }
}
