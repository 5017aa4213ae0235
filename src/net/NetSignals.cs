/*
 * A shared set of signals for network channel events. Error, close and connection failure each
 * carry two strings, opening carries one string, and a server error carries a string, an int and a
 * string.
 */
using org.osflash.signals;

namespace Brirerix.net
{
   
  

    public class NetSignals
    {
        public Signal<string, string> CHANNEL_ERROR = new Signal<string, string>();
        public Signal<string, string> CHANNEL_CLOSED = new Signal<string, string>();
        public Signal<string, string> ServerConnectionFail = new Signal<string, string>();
        public Signal<string> CHANNEL_OPENED = new Signal<string>();

        public Signal<string, int, string> SERVER_ERROR = new Signal<string, int, string>();
    }
}
