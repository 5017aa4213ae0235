/*
 * Static, process-wide registry of request type ids marked as local, each stored with a float
 * delay. Add registers a type, Remove unregisters it, IsLocal tests membership and Delay reads the
 * stored value. The map starts empty.
 */
using System.Collections.Generic;
using Glib.socket;
using Glib.utils;
using Brirerix.net.sock;
using Brirerix.net.sock.requests;
using Brirerix.net.sock.requests.data_request;
using org.osflash.signals;
namespace Brirerix.net.bridge
{
    public class LocalRequests
    {
        
        static readonly Dictionary<int, float> map = new Dictionary<int, float>()
        {
            
        };
        public static void Add(int requestType, float delay = 0f)
        {
            // Uses indexer assignment, so adding the same type twice replaces its delay instead of
            // throwing.
            map[requestType] = delay;
        }
        public static void Remove(int requestType)
        {
            map.Remove(requestType);
        }

        public static bool IsLocal(int requestType)
        {
            return map.ContainsKey(requestType);
        }
        public static float Delay(int requestType)
        {
            return map.Get(requestType);
        }
    }
}
