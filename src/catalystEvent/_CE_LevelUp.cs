/*
 * Fires on level-up signals, either for one level given as the first option or for every level
 * when no option is given.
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
using Brirerix.userData;
using Brirerix.model.proxy;
using Brirerix.model.balancer;

namespace Brirerix.catalystEvent
{
    public class _CE_LevelUp : _CE_Base
    {
        public _CE_LevelUp()
        {
        }

        int _level { get { return getParamInt("level"); } }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            // Example: "level/5" stores 5 and fires only on reaching level 5, while "level" stores
            // -1, which matches any level. A non-numeric option makes int.Parse throw.
            setParam("level", (array != null && array.Length > 0) ? int.Parse(array[0]) : -1);

            signals.LEVEL_UP.add(_onEvent);
        }

        private void _onEvent(int level)
        {
            if (_level == level || _level == -1)
            {
                _call();
            }
        }

        public override void destroy()
        {
            signals.LEVEL_UP.remove(_onEvent);
            base.destroy();
        }
    }
}
