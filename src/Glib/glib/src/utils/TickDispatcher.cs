/*
 * Base for tick sources: subclasses implement Start and Stop and call Tick, which dispatches the
 * TICK signal only after something has read TICK and so created it.
 */
using org.osflash.signals;

namespace Brirerix.Glib.glib.src.utils
{
    public abstract class TickDispatcher : global::Glib.src.utils.ITickDispatcher
    {
        private Signal _TICK = null;
        public Signal TICK
        {
            get
            {
                if(_TICK == null)
                {
                    _TICK = new Signal();
                }
                return _TICK;
            }
        }

        public void Tick()
        {
            if (_TICK != null)
            {
                _TICK.dispatch();
            }
        }

        public abstract void Start();

        public abstract void Stop();
    }
}
