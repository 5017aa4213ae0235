/*
 * Holds a graph key with its action list, target action and history text.
 */
using System.Collections.Generic;

namespace Brirerix.service.graphs {

    public class GraphServiceInfo {
        public string graph_key;
        public List<string> actions = new List<string>();
        public string targetAction;
        public string history = string.Empty;
    }
}
