/*
 * Fires when the clients-event signal carries the key given as the first option.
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
using Brirerix.modules.storage.model;
using Brirerix.model.items;
using Brirerix.model.provider;

namespace Brirerix.catalystEvent
{
    public class _CE_ClientsEvent : _CE_Base
    {
        public _CE_ClientsEvent()
        {
        }

        string _eventKey { get { return getParamString("eventKey"); } }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            // With no option the key is null, so only a dispatch with a null key matches.
            setParam("eventKey", _getParam_string(array));

            signals.CLIENTS_EVENT.add(_onEvent);
        }

        private void _onEvent(string eventKey)
        {
            // Strings are compared by value, so any other key is ignored.
            if (_eventKey != eventKey) return;

            _call();
        }

        public override void destroy()
        {
            signals.CLIENTS_EVENT.remove(_onEvent);
            base.destroy();
        }
    }
}
