/*
 * Fires when an order award is collected in the configured module, or in any module when the
 * module id is -1.
 */
using Brirerix.comps;
using org.osflash.signals;
using System.Collections.Generic;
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
    public class _CE_Order_GetAward : _CE_Order_Base
    {
        public _CE_Order_GetAward()
        {
        }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            orderSignals.AWARD_COLLECTED.add(_onEvent);
        }

        /// <summary>
        /// The award and needs lists are ignored; only the module id decides.
        /// </summary>
        private void _onEvent(int moduleId, List<ItemPoint> award, List<ItemPoint> needs)
        {
            if (_moduleId == -1 || _moduleId == moduleId)
            {
                _call();
            }
        }

        public override void destroy()
        {
            orderSignals.AWARD_COLLECTED.remove(_onEvent);
            base.destroy();
        }
    }
}
