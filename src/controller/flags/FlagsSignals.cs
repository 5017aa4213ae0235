/*
 * Signals the flag controllers listen to: a global visibility change, and a per-object visibility
 * change that carries the object.
 */
using org.osflash.signals;
using Brirerix.objects;

namespace Brirerix.controller.flags
{
    public class FlagsSignals
    {
        public readonly Signal ChangeVisible = new Signal();
        public readonly Signal<BrirerixObjectModel> ChangeVisibleForObject = new Signal<BrirerixObjectModel>();
    }
}
