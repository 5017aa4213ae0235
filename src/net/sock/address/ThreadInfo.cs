/*
 * Read-only description of one thread entry, filled by FromXML from the key, type, ip, port and
 * use_ping attributes; ServerAddress stores instances by Key and filters them by Type.
 */
using Glib.xml;

namespace Brirerix.net.sock.address
{
    public class ThreadInfo
    {
        private string _key;
        private string _type;
        private string _ip;
        private int _port;
        private bool _usePing;

        public string Key => _key;
        public string Type => _type;
        public string Ip => _ip;
        public int Port => _port;
        public bool UsePing => _usePing;

        public ThreadInfo() {}

        public void FromXML(XML xml)
        {
            _key = xml.GetAttribute("key");
            _type = xml.GetAttribute("type");
            _ip = xml.GetAttribute("ip");
            _port = xml.GetAttributeInt("port");
            _usePing = xml.GetAttributeBoolean("use_ping");
        }
    }
}
