/*
 * Opens root UI windows. execute stamps a sub-priority and a default key, then either forwards new
 * data to an already opened mediator or registers the data. Registered data passes through the
 * pending check, then the conflict controller, then open. open closes windows by tag, records the
 * open order, creates or reuses the mediator, shows a modal background, re-sorts and plays the
 * open transition. Open completion disables the world for DisableMap windows. Pending state
 * changes and resolved conflicts re-enter this path.
 */
using System.Collections.Generic;


using UnityEngine;
using Brirerix.Glib.utils.commands;
using Glib.utils;

using Brirerix.controller.worlds;
using Brirerix.gui.controls;



namespace Brirerix.gui.core
{
    public class CmdRootUIOpen : CmdRootUISort
    {
        /// <summary>
        /// Static and shared by all instances: each open takes the next value, giving a global open
        /// order used in sorting.
        /// </summary>
        private static int OpenIndex;
        /// <summary>
        /// Counts execute calls across all instances to derive SubPriority.
        /// </summary>
        private static int _c = 0;
        [Mivotix.Di.Inject]
        public UIPending UIPending;
        [Mivotix.Di.Inject]
        public IWorldsCmds WorldsCmds;
        public CmdRootUIOpen() : base()
        {
        }



        public override void Init(IUIRootManager mng)
        {
            base.Init(mng);
            
            UIRootMngProxy.ConflictController.ON_CONFLIT_RESOLVED.add(onConflictResolved);
            UIPending.ChangePendingState.add(onPendingStateChanged);
        }


        private void onPendingStateChanged()
        {
            if(UIPending.GetPendingList() == null)
            {
                return;
            }

            // Iterates a copy because updatePendingAndOpen removes entries from the pending list
            // during the loop.
            List<UIRootData> pendings   = new List<UIRootData>(UIPending.GetPendingList());
            foreach (UIRootData data in pendings)
            {
                updatePendingAndOpen(data);
            }
        }

        private void onConflictResolved(UIRootData data)
        {
            // A resolved conflict can still be blocked by the pending rules, in which case the
            // window waits in the queue.
            if (UIPending.CannotOpen(data))
            {
                UIPending.AddData(data);
            }
            else
            {
                UIPending.RemoveData(data);
                this.open(data);
            }
            GuiSignals.UIRootConflictResolved.dispatch(data);
        }


        public void execute(UIRootData data)
        {
            if(data == null)
            {
                return;
            }
            _c++;
            // Later calls get smaller values: the first call gives int.MaxValue - 1, the second
            // int.MaxValue - 2.
            data.SubPriority = int.MaxValue - _c;
            if(data.UniKey == null)
            {
                // Without an explicit key the asset name becomes the key, so two opens of the same
                // asset share one window.
                data.UniKey = data.AssetLink.Asset;
            }
            IUiRootMediator mediator    = UIRootMngProxy.GetOpenedMediator(data.UniKey);
            if(mediator != null)
            {
               // An already open window only receives the new Data. The rest of this UIRootData,
               // such as tags and modality, is not registered or applied.
               mediator.AcceptData(data.Data);
               return;
            }
            registerData(data);
            updatePendingAndOpen(data);
        }

        void updatePendingAndOpen(UIRootData data)
        {
            if(UIPending.CannotOpen(data))
            {
                UIPending.AddData(data);
                return;
            }
            
            // Dispatched only when the window may proceed, before conflicts are checked.
            GuiSignals.UIRootOpenInitiate.dispatch(data);

            UIPending.RemoveData(data);
            checkConflictsAndOpen(data);

        }

        void checkConflictsAndOpen(UIRootData data)
        {
            // Windows with conflict groups are handed to the controller and open through
            // onConflictResolved when it resolves them.
            if (data.ConflictGroups != null && data.ConflictGroups.Count > 0)
            {
                UIRootMngProxy.ConflictController.Register(data);
                UIRootMngProxy.ConflictController.Validate();
                return;
            }

            open(data);

        }
        void open(UIRootData data)
        {
            if (data.CloseTags != null && data.CloseTags.Count > 0)
            {
                this._mng.CloseByTags(data.CloseTags, data.UniKey);
            }

            // Clears a hidden mark left by an earlier conflict occupation.
            UIRootMngProxy.HiddenMediatorsKeys.Remove(data.UniKey);
            // Pre-increment, so the first open gets 1. Reopening a key gives it a new, higher
            // index, so it sorts above windows opened earlier in its layer.
            data.OpenIndex = ++OpenIndex;
            UIRootMngProxy.Opened[data.UniKey] = data;

            GuiSignals.UIRootOpenStart.dispatch(data);


            IUiRootMediator mediator = GetMediatorToOpen(data);

            // Root is assigned on every open, so a reused mediator gets the latest data.
            mediator.Root = data;
            if (data.IsModal)
            {
                GuiSignals.ShowBackground.dispatch(data.UniKey);

            }
            UpdateSortOrderOnOpen(mediator);
            ResetCurrentTransition(data.UniKey);
            IAsyncCom transition = getTransitionToOpen(mediator, data);

            transition.OnComplete.addOnce(onOpenTransitionCompete);
            transition.Execute();

        }


        private void onOpenTransitionCompete(IAsyncCom transition)
        {
			string uniKey = this.UIRootMngProxy.GetTransitionUnikey(transition);
            ResetCurrentTransition(uniKey);
            // The window may have closed during the transition. Only a mediator still reported
            // open disables the world and signals the end.
            if (UIRootMngProxy.IsMediatorOpen(uniKey))
            {
				UIRootData data = UIRootMngProxy.Mediators[uniKey].Root;
				if (data.DisableMap)
				{
	                WorldsCmds.DisableWorld(data.UniKey);
				}
	            GuiSignals.UIRootOpenEnd.dispatch(data);
            }


        }



        private IUiRootMediator GetMediatorToOpen(UIRootData rootData)
        {
            IUiRootMediator mediator = UIRootMngProxy.Mediators.Get(rootData.UniKey);
            if (mediator == null)
            {
                // The Control type is instantiated and injected once, then cached by key for later
                // opens.
                mediator    = ClassUtils.NewInstance(rootData.Control) as IUiRootMediator;
                Injector.InjectInto(mediator);
                UIRootMngProxy.Mediators.Add(rootData.UniKey, mediator);
            }
            return mediator;
        }
    }
}
