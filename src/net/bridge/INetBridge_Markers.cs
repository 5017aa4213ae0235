/*
 * Marker calls: Init yields a list of markers, while Update and Remove send a Marker and return
 * void.
 */
using System.Collections.Generic;
using Brirerix.modules.markers;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Markers : INetBridge
    {
        Promise<List<Marker>> Init     ();
        void                  Update   (Marker marker);
        void                  Remove   (Marker marker);
    }
}
