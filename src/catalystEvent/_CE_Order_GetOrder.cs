/*
 * Fires when a new order is received in the configured module, or in any module when the module id
 * option is absent.
 */
using Brirerix.comps;
using org.osflash.signals;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.objects;
using Brirerix.locations;
using Brirerix.modules;
using Brirerix.model.orders;
using Brirerix.controller.orders;
using Brirerix.controller.academy;
using Brirerix.items;

namespace Brirerix.catalystEvent
{
    public class _CE_Order_GetOrder : _CE_Order_Base
    {
        public _CE_Order_GetOrder()
        {
        }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            orderSignals.RECEIVED_NEW_ORDER.add(_onEvent);
        }

        /// <summary>
        /// Example: "orderMdlGetOrder/3" fires only for module 3 and ignores the order id.
        /// </summary>
        private void _onEvent(int moduleId, int orderId)
        {
            if (_moduleId == -1 || _moduleId == moduleId)
            {
                _call();
            }
        }

        public override void destroy()
        {
            orderSignals.RECEIVED_NEW_ORDER.remove(_onEvent);
            base.destroy();
        }
    }
}
