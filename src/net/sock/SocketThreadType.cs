/*
 * String keys that name socket threads.
 */
namespace Brirerix.net.sock
{
    internal class SocketThreadType
    {
        public const string MAIN = "main";
        public const string CHAT = "main";
    }
}
