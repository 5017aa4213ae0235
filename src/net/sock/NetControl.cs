/*
 * Keeps the socket threads by string key and re-dispatches their events on the shared NetSignals.
 * Init stores its dependencies and then creates the "main" thread, so nothing is registered before
 * Init runs. Each thread signal arrives with its thread key, and every handler except the open
 * handler attaches a message built from that thread's host and port. Close walks all stored
 * threads, marks their data closed and disconnects those that are connected, but leaves them in
 * the dictionary.
 */
using System.Collections.Generic;
using Glib.socket;
using Glib.src.utils;
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.net.sock
{
    public class NetControl
    {
        private NetSignals _signals;
        private NetInfo _netInfo;
        private ITickDispatcher _tick;

        /// <summary>
        /// Keyed by thread key; GetSocket reads from it, and _addSocket assigns by indexer, so a
        /// second add under the same key replaces the stored thread.
        /// </summary>
        private Dictionary<string, SocketThread> _sockets = new Dictionary<string, SocketThread>();
        private int _platformType;

        public NetControl()
        {
        }

        public void Init(NetInfo netInfo, ITickDispatcher tick, NetSignals signals, int platformType)
        {
            _platformType = platformType;
            _netInfo = netInfo;
            _tick = tick;
            _signals = signals;

            // The dependencies above are assigned before this call because _addSocket passes
            // _netInfo and _tick into the new thread.
            _addSocket("main", ConnectType.CLOSE_ERROR);
        }

        /// <summary>
        /// Handlers are attached before st.Init, so they are already in place when the thread
        /// starts reporting events.
        /// </summary>
        private void _addSocket(string threadKey, int connectType = 0)
        {
            var st = new SocketThread();
            st.SERVER_ERROR.add(_threadServerError);
            st.CLOSE.add(_threadClose);
            st.CONNECT.add(_threadOpen);
            st.ERROR.add(_threadError);
            st.CONNECTION_FAIL.add(_threadConnectionFailed);
            st.Init(threadKey, _netInfo, _tick, connectType);
            _sockets[threadKey] = st;
        }

        /// <summary>
        /// Example: key "main", host "h", port 7000, message "x" gives "key=(main) server=(h:7000)
        /// x". If the lookup yields null, the host prints empty and the port as -1, and a null
        /// message becomes an empty string.
        /// </summary>
        private string _getErrorMessage(string threadKey, string message = null)
        {
            var socketThread = _sockets.Get(threadKey);
            string host = socketThread?.Host; 
            int port = socketThread?.Port ?? -1;
            message = message ?? string.Empty;
            
            return $"key=({threadKey}) server=({host}:{port}) {message}";
        }

        private void _threadServerError(string threadKey, int code, string message)
        {
            _signals.SERVER_ERROR.dispatch(threadKey, code, _getErrorMessage(threadKey, message));
        }

        private void _threadOpen(string threadKey)
        {
            _signals.CHANNEL_OPENED.dispatch(threadKey);
        }

        private void _threadClose(string threadKey)
        {
            // The closed channel always carries the fixed "connect fail" text after the server
            // part.
            _signals.CHANNEL_CLOSED.dispatch(threadKey, _getErrorMessage(threadKey, "connect fail"));
        }

        private void _threadConnectionFailed(string threadKey)
        {
            // No message is passed, so the text ends right after the server part.
            _signals.ServerConnectionFail.dispatch(threadKey, _getErrorMessage(threadKey));
        }

        private void _threadError(string threadKey, string message)
        {
            _signals.CHANNEL_ERROR.dispatch(threadKey, _getErrorMessage(threadKey, message));
        }

        public SocketThread GetSocket(string threadKey)
        {
            return _sockets.Get(threadKey);
        }

        /// <summary>
        /// State is set here because SocketThread.Disconnect removes its close handler before
        /// closing, so _onClose does not mark the data for this call.
        /// </summary>
        public void Close()
        {
            foreach (var socketThread in _sockets.Values)
            {
                if (socketThread != null)
                {
                    // Data stays null until that thread's first Connect, hence the check.
                    if (socketThread.Data != null)
                    {
                        socketThread.Data.State = NetInfo.STATE_CLOSE;
                    }
                    if (socketThread.Connected)
                    {
                        socketThread.Disconnect();
                    }
                }
            }
        }
    }
}
