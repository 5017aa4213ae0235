/*
 * Shared string key constants held as static readonly fields.
 */
namespace Brirerix.net.sock
{
    class SocketKeys
    {
        public static readonly string DATA = "data";
        public static readonly string SERVICE = "service";

        public SocketKeys()
        {
        }
    }
}
