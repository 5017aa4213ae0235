/*
 * Fires when an order slot is activated in the module given as the first option. It derives from
 * _CE_Base, not _CE_Order_Base, and its filter has no wildcard. Only an exact module id match
 * calls, so with no option it fires only on a dispatch that carries -1.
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
    public class _CE_Order_MdlActivate : _CE_Base
    {
        [Inject]
        public OrderSignals orderSignals;

        public _CE_Order_MdlActivate()
        {
        }

        int _moduleId { get { return getParamInt("moduleId"); } }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            setParam("moduleId", _getParam_int(array));

            orderSignals.SLOT_ACTIVATED.add(_onEvent);
        }

        private void _onEvent(int moduleId)
        {
            if (_moduleId == moduleId)
            {
                _call();
            }
        }

        public override void destroy()
        {
            orderSignals.SLOT_ACTIVATED.remove(_onEvent);
            base.destroy();
        }
    }
}
