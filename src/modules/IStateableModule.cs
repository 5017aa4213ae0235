/*
 * Exposes an integer state and a signal named STATE_CHANGED.
 */
using org.osflash.signals;

namespace Brirerix.modules
{
    public interface IStateableModule
    {
        int state { get; }

        Signal STATE_CHANGED { get; }
    }
}
