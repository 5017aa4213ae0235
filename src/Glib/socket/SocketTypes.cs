/*
 * Message type codes that SocketController uses to pick a handler and that SocketMessage writes as
 * its single type byte.
 */
namespace Glib.socket
{
    public class SocketTypes
    {
        public static readonly int PING = 1;
        public static readonly int AUTH = 2;
        public static readonly int DATA = 3;
        public static readonly int ERROR = 4;
        public static readonly int UPDATE = 5;
        public static readonly int SERVICE = 6;
    }
}
