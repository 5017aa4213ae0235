/*
 * Exposes four signals that each carry the location, as start and finish pairs for building and
 * for destroying.
 */
using org.osflash.signals;
namespace Brirerix.locations
{
    public class LocationSignals
    {
        public readonly Signal<ILocation> BuildStart = new Signal<ILocation>();

        public readonly Signal<ILocation> BuildFinish = new Signal<ILocation>();

        public readonly Signal<ILocation> DestroyStart = new Signal<ILocation>();

        public readonly Signal<ILocation> DestroyFinish = new Signal<ILocation>();
    }
}
