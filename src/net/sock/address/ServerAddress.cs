/*
 * Builds a table of ThreadInfo entries from an XML element: FromXML reads the element's key and
 * then one ThreadInfo per thread child, stored under that thread's own key. getByType scans every
 * entry and filters by Type, while GetThread looks an entry up by key.
 */
using System.Collections.Generic;
using Glib.utils;
using Glib.xml;

namespace Brirerix.net.sock.address
{
    public class ServerAddress
    {
        private string _key;
        private Dictionary<string, ThreadInfo> _threads = new Dictionary<string, ThreadInfo>();

        public string Key => _key;
        public ServerAddress() {}

        /// <summary>
        /// Linear scan over all threads; returns an empty list when no Type matches.
        /// </summary>
        public List<ThreadInfo> getByType(string type)
        {
            var list = new List<ThreadInfo>();
            foreach (var info in  _threads.Values)
            {
                if (info.Type == type)
                {
                    list.Add(info);
                }
            }

            return list;
        }

        public void FromXML(XML xml)
        {
            _key = xml.GetAttribute("key");
            
            // FromXML adds to the existing table, so calling it twice keeps the entries from the
            // first call.
            foreach (var xmlThread in xml.GetChildren("thread"))
            {
                var thread = new ThreadInfo();
                thread.FromXML(xmlThread);
                // Dictionary.Add throws if two thread elements share a key or a key is null.
                _threads.Add(thread.Key, thread);
            }
        }

        /// <summary>
        /// Looks up by the thread's key attribute, not by its Type.
        /// </summary>
        public ThreadInfo GetThread(string threadType)
        {
            return _threads.Get(threadType);
        }
    }
}
