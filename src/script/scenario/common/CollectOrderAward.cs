/*
 * Picks out the order desk while any order is in the AwaitItems state, finishing once a slot-state
 * change leaves no order in that state. When no order is waiting at the start, it completes
 * without any pickout.
 */
using System.Collections;
using Brirerix.controller.orders;
using Brirerix.gui;
using Brirerix.model.proxy;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
    public class CollectOrderAward : AsyncProccess
    {
        [Inject] public ProccessBuilder b;
        [Inject] public OrdersProxy OrdersProxy;
        [Inject] public OrderSignals OrderSignals;

        private BrirerixObjectMediator _object;

        public CollectOrderAward(BrirerixObjectMediator orderDesk)
        {
            _object = orderDesk;
        }
        
        public override IEnumerator Execute()
        {
            if (OrdersProxy.GetOrderInState(controller.orders.OrderStatus.AwaitItems) != null)
            {
                yield return b.Build(
                    new PObjectPickout(
                        _object, 
                        new PSgnListener<int>
                        {
                            Sgn = OrderSignals.SLOT_STATE_CHANGE,
                            checkFunc = x =>
                            {
                                // The signal's int value is ignored; the condition is queried
                                // again from OrdersProxy on each signal.
                                return OrdersProxy.GetOrderInState(controller.orders.OrderStatus.AwaitItems) == null;
                            }
                        },
                        true));
            }

            Complete("complete");
        }
    }
}
