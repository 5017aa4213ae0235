/*
 * Integer codes passed as connectType when a socket thread is created; CLOSE_ERROR keeps 0.
 */
namespace Brirerix.net.sock
{
    class ConnectType
    {
        public static readonly int CLOSE_RECONNECT = 1;
        public static readonly int CLOSE_ERROR;

        public ConnectType()
        {
        }
    }
}
