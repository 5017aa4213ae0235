/*
 * Connection settings: SocketThread connects to Ip and Port, while parse fills only Servers,
 * splitting the servers element's address attribute on commas, so "a,b" gives two entries.
 */
using Glib.initApp;
using Glib.utils;
using Glib.xml;

namespace Brirerix.net.sock
{
    public class NetInfo : IXMLParser
    {
        /// <summary>
        /// Keeps the default 0, while STATE_CONNECT is 1.
        /// </summary>
        public static readonly int STATE_CLOSE;
        public static readonly int STATE_CONNECT = 1;
        public string Ip;
        public int Port;
        public string[] Servers;

        public NetInfo()
        {
        }

        public void parse(XML xml, string id)
        {
            if (xml.HasChild("servers"))
            {
                XML xmlServers = xml.GetChild("servers");
                Servers = xmlServers.GetAttribute("address").Split(',');
            }
        }
    }
}
