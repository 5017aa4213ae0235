/*
 * Shows the payment transaction window for a list of items and, when the player closes it, grants
 * them if the transaction state is 1. A state of 0 opens nothing and grants nothing, and any other
 * state only shows the window. Granting processes the items as resources and starts a money-award
 * drop for them.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.controller.drop;
using Brirerix.gui.controls;
using Brirerix.gui.controls.payment;
using Brirerix.gui.core;
using Brirerix.gui.controls.skip;
using Brirerix.gui.utils;

namespace Brirerix.controller.pay
{
    public class CmdShowTransactionComplete : global::Glib.utils.commands.Command
    {
        [Mivotix.Di.Inject] public IResourceCmds ResourceCmds;
        [Mivotix.Di.Inject] public IDropCmds DropCmds;
        [Mivotix.Di.Inject] public UIDataUtils UIDataUtils;
        [Mivotix.Di.Inject] public IUIRootManager UIRootManager;
        [Mivotix.Di.Inject] public DropCallDataFactory dropCallDataFactory;

        private List<ItemPoint> _items;
        private int _payTransactionState;

        public CmdShowTransactionComplete()
        {
        
        }

        public CmdShowTransactionComplete Init (List<ItemPoint> items, int payTransactionState)
        {
            _items = items;
        
            _payTransactionState = payTransactionState;

            return this;
        }

        public override void execute()
        {
            base.execute();
            if (_payTransactionState == 0)
            {
                return;
            }
            
            UIRootData rootData = UIDataUtils.PaymentTransitionWindowData();
            rootData.Data = new UIPaymentTransitionWindowData()
            {
                Items = _items,
                PayTransactionState = _payTransactionState
            };

            // Granting is tied to the window's RealClosed, so items arrive only after the window
            // closes. The listener is added before Open so it is in place however early the window
            // closes.
            rootData.RealClosed.addOnce(_closed);
            UIRootManager.Open(rootData);
        }

        private void _closed()
        {
            _complete();
        }

        private void _complete()
        {
            if (_payTransactionState == 1)
            {
                // Only state 1 grants. The resources are processed first, then the drop uses the
                // same item list.
                ResourceCmds.Process(_items, false, true);
                DropCmds.Plus(dropCallDataFactory.Plus(DropPlusCallTypes.MoneyAward, _items, null));
            }
        }
    }
}
