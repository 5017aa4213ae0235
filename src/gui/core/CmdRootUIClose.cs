/*
 * Closes root UI windows by key. execute removes the data from the open, pool and conflict
 * registries and the pending queue. It then disables an enabled mediator, hides a modal background
 * and re-sorts. A window that was open then plays a close transition. A window not yet open resets
 * its transition, is deactivated at once and may be destroyed. A window occupied by a conflict is
 * hidden and closed but stays registered. Mediators marked DestroyByClose are destroyed when
 * closing completes.
 */
using Brirerix.controller.worlds;
using Brirerix.gui.controls;
using org.osflash.signals;
using Brirerix.Glib.utils.commands;
using Glib.utils;


namespace Brirerix.gui.core
{
    public class CmdRootUIClose : CmdRootUISort
    {
        [Mivotix.Di.Inject]
        public UIPending UIPending;
        [Mivotix.Di.Inject]
        public IWorldsCmds WorldsCmds;
        public CmdRootUIClose() : base()
        {
        }


        override public void Init(IUIRootManager mng)
        {
            base.Init(mng);
            // This subscription lets the conflict controller hide windows without any close
            // request.
            UIRootMngProxy.ConflictController.ON_CONFLICT_OCCUPED.add(onConflictOccuped);
           
        }

        void onConflictOccuped(UIRootData data)
        {
            // Unlike execute, this keeps the data in RootDataPools and the conflict registry, so a
            // later conflict resolution can open it again.
            UIRootMngProxy.HiddenMediatorsKeys.Add(data.UniKey);

            UIPending.RemoveData(data);
            
            close(data);
            if (data.IsModal)
            {
                GuiSignals.HideBackground.dispatch(data.UniKey);

            }
            UpdateSortOrderOnClose(UIRootMngProxy.Mediators.Get(data.UniKey));
            
            GuiSignals.UIRootConflictOccuped.dispatch(data);
        }


        public void execute(string key)
        {

            UIRootData data = UIRootMngProxy.RootDataPools.Get(key);
            if(data == null)
            {
                return;
            }
          
            // Read before Opened is cleared below, because this value decides which branch runs.
            bool opened = this.UIRootMngProxy.IsDataOpen(data.UniKey);
    
            UIRootMngProxy.Opened.Remove(data.UniKey);
            UIRootMngProxy.RootDataPools.Remove(data.UniKey);
            UIRootMngProxy.ConflictController.Unregister(data);

            UIPending.RemoveData(data);

            IUiRootMediator mediator = UIRootMngProxy.Mediators.Get(data.UniKey);
            // Only an enabled mediator gets BeforeClose and Disable, so these hooks are skipped
            // for one that is not yet enabled or already disabled.
            if (mediator != null && mediator.State == UiMediatorState.Enabled)
            {
                mediator.BeforeClose();
                mediator.Disable();
            }
            if (data.IsModal)
            {
                GuiSignals.HideBackground.dispatch(data.UniKey);

            }
            
            UpdateSortOrderOnClose(mediator);

            // A window that was open plays its close transition, then reports the real close to
            // signal listeners and to the data itself.
            if (opened)
            {
                close(data);
                GuiSignals.UIRootRealClose.dispatch(data);
                data.DispatchRealClose();
            }
            else
            {
                // A window that was never opened, for example one still pending or blocked by a
                // conflict, skips the close animation. A stale transition is reset and the
                // mediator is deactivated directly.
                if (UIRootMngProxy.Transitions.ContainsKey(data.UniKey))
                {
                    UIRootMngProxy.Transitions[data.UniKey].Reset();
                }
                if (mediator != null)
                {
                    mediator.ChangeActive(false, "native");
                }
                onCloseComplete(data.UniKey);
            }

            // Revalidation lets the controller re-check the windows still registered now that this
            // one is gone.
            UIRootMngProxy.ConflictController.Validate();
        }

        void onCloseComplete(string uniKey)
        {
            IUiRootMediator mediator = this.UIRootMngProxy.Mediators.Get(uniKey);

            // Mediators without DestroyByClose stay in Mediators, and the next open of the same
            // key reuses them.
            if (mediator != null && mediator.Root.DestroyByClose)
            {
                UIRootMngProxy.Mediators.Remove(mediator.Root.UniKey);
                IAsyncCom transition = UIRootMngProxy.Transitions.Get(uniKey);
                if(transition!= null)
                {
                    transition.Reset();
                }
                UIRootMngProxy.Transitions.Remove(uniKey);
                mediator.Destroy(true);
            }
        }

        void close(UIRootData data)
        {
            IUiRootMediator mediator = this.UIRootMngProxy.Mediators.Get(data.UniKey);
            if(mediator != null)
            {
                // Any running open transition is reset first, so it does not run alongside the
                // close transition.
                ResetCurrentTransition(data.UniKey);

                IAsyncCom transition = getTransitionToClose(mediator, data);
                transition.OnComplete.addOnce(onCloseTransitionComplete);
                
                // Re-enables the world that open completion disables for DisableMap windows.
                if(data.DisableMap)
                {
                     WorldsCmds.EnableWorld(data.UniKey);
                }

                transition.Execute();
            }
        }


        private void onCloseTransitionComplete(IAsyncCom transition)
        {
            // The callback receives only the transition, so the key is looked up from it.
            string uniKey = this.UIRootMngProxy.GetTransitionUnikey(transition);
            ResetCurrentTransition(uniKey);
            onCloseComplete(uniKey);
        }
    }       
}
