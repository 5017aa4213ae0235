/*
 * Service request 23 (ServiceType.TEST_ACTION_GRAPH) sends the service key and a byte-counted list
 * of graph keys. It then parses one GraphServiceInfo per reply entry and dispatches the list
 * through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.service.graphs;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S23_TestActionGraph : SocketRequest_Adv
    {
        public Promise<List<GraphServiceInfo>> COMPLETE = new Promise<List<GraphServiceInfo>>();

        private List<GraphServiceInfo> _info = new List<GraphServiceInfo>();

        public SR_S23_TestActionGraph(string serviceKey, List<string> graphs):base(23)
        {   
            this._sendBuffer.WriteString (serviceKey, true);
            // A null graphs list goes out as count 0 with no keys, which is why the loop below is
            // guarded by the same check.
            this._sendBuffer.WriteByte (graphs != null ? graphs.Count : 0);
            if (graphs != null)
            {
                foreach(string item in graphs)
                {
                    this._sendBuffer.WriteString (item, true);
                }
            }
        }

        protected override void _handleComplete()
        {
            base._handleComplete ();
            this.COMPLETE.dispatch (this._info);
        }

		protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle (receiveBuffer);
            int count = receiveBuffer.ReadByte ();
            while (count > 0)
            {
                GraphServiceInfo info = new GraphServiceInfo();
                info.graph_key = receiveBuffer.ReadString (true);
                // Each entry is a graph key, a byte-counted list of action strings, a target
                // action, and a history text with an int length prefix.
                for (int i = receiveBuffer.ReadByte (); i > 0; i--)
                {
                    info.actions.Add (receiveBuffer.ReadString (true));
                }
                // With zero actions no target string is on the wire, so reading one would consume
                // the history length instead.
                if (info.actions.Count > 0)
                {
                    info.targetAction = receiveBuffer.ReadString (true);
                }
                int _length = receiveBuffer.ReadInt ();
                info.history = receiveBuffer.ReadUTF (_length);
                count--;
                this._info.Add (info);
            }
        }
    }
}
