/*
 * Wraps one SocketController and re-emits its events as signals tagged with this thread's key.
 * Init stores the settings and creates the controller, so it must come before Connect. Connect
 * creates the NetData once, initialises the controller, attaches six handlers and connects to
 * NetInfo's Ip and Port. Disconnect removes the same six handlers before closing, so no further
 * controller events reach this thread afterwards.
 */
using UnityEngine;
using Glib.socket;
using Glib.src.utils;
using org.osflash.signals;

namespace Brirerix.net.sock
{
    public class SocketThread
    {
        private string _threadKey;
        /// <summary>
        /// Created on the first Connect and kept across later connects, so Data is null until then.
        /// </summary>
        private NetData _data;
        private SocketController _socketClient;
        private NetInfo _netInfo;
        private ITickDispatcher _tick;

        public readonly Signal<string, string> ERROR = new Signal<string, string>();
        public readonly Signal<string, int, string> SERVER_ERROR = new Signal<string, int, string>();
        public readonly Signal<string> CONNECT = new Signal<string>();
        public readonly Signal<string> CLOSE = new Signal<string>();
        public readonly Signal<string> CONNECTION_FAIL = new Signal<string>();

        public SocketThread() { }

        /// <summary>
        /// connectType is accepted, but this method does not store or use it.
        /// </summary>
        public void Init(string threadKey, NetInfo netInfo, ITickDispatcher tick, int connectType = 0)
        {
            _netInfo = netInfo;
            _threadKey = threadKey;
            _tick = tick;
            _socketClient = new SocketController();
        }

        /// <summary>
        /// Before Init, _netInfo is null, so Host is null and Port is -1.
        /// </summary>
        public string Host => _netInfo?.Ip;

        public int Port => _netInfo?.Port ?? -1;

        /// <summary>
        /// False before Init, because no controller exists yet.
        /// </summary>
        public bool Connected => _socketClient != null && _socketClient.Connected;

        public NetData Data => _data;

        public SocketController SocketClient => _socketClient;

        public void Disconnect()
        {
            // Returns early when not connected, so the handlers are removed only from a live
            // connection.
            if (!Connected) return;

            _socketClient.CONNECT.remove(_onConnect);
            _socketClient.DISCONNECT.remove(_onClose);
            _socketClient.ERROR.remove(_onError);
            _socketClient.HASH_ERROR.remove(_onHashError);
            _socketClient.SERVER_ERROR.remove(_onServerError);
            _socketClient.CONNECTION_FAIL.remove(_onConnectionFailed);
            _socketClient.Close();
        }

        private void _onConnectionFailed()
        {
            CONNECTION_FAIL.dispatch(_threadKey);
        }

        private void _onServerError(int code, string message)
        {
            SERVER_ERROR.dispatch(_threadKey, code, message);
        }

        public void Connect()
        {
            // The early return keeps a connected socket from getting a second set of handlers and
            // a second connect.
            if (Connected) return;
            
            if (_data == null)
            {
                _data = new NetData();
            }
            
            _socketClient.Init(_tick);

            _socketClient.CONNECT.add(_onConnect);
            _socketClient.DISCONNECT.add(_onClose);
            _socketClient.ERROR.add(_onError);
            _socketClient.HASH_ERROR.add(_onHashError);
            _socketClient.SERVER_ERROR.add(_onServerError);
            _socketClient.CONNECTION_FAIL.add(_onConnectionFailed);
            _socketClient.Connect(_netInfo.Ip, _netInfo.Port);
        }
        
        private void _onClose()
        {
            Debug.Log("SocketThread::onClose");
            // _data is set because Connect creates it before any handler is attached.
            _data.State = NetInfo.STATE_CLOSE;
            CLOSE.dispatch(_threadKey);
        }

        private void _onConnect()
        {
            // Marks that at least one connect has succeeded; it is never set back to true here.
            _data.FirstConnect = false;
            CONNECT.dispatch(_threadKey);
        }

        private void _onError(string message)
        {
            ERROR.dispatch(_threadKey, message);
        }

        private void _onHashError()
        {
            // Hash errors go out on the same ERROR signal as other errors, with the fixed message
            // "HASH_ERROR".
            ERROR.dispatch(_threadKey, "HASH_ERROR");
        }
    }
}
