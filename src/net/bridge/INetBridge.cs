/*
 * Base interface for the network bridges; Init passes each one a SocketController.
 */
using Glib.socket;

namespace Brirerix.net.bridge
{
    public interface INetBridge
    {
        void Init(SocketController socket);
    }
}
