/*
 * Holds one public list of strings, FlyMessagePull, which other code fills and reads.
 */
using System.Collections.Generic;

namespace Brirerix.model.proxy {
    public class UIProxy
    {
        public List<string> FlyMessagePull = new List<string>();
    }
}
