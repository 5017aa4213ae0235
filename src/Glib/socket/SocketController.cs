/*
 * Sits above SocketConnection and routes messages by type. Init builds one handler per known type,
 * Connect opens a new connection and forwards its signals, and every received SocketMessage goes
 * to the handler for its Type. Requests that expect handling are registered with their type's
 * handler before the message is sent. Init must run before Connect, because the connection takes
 * the tick dispatcher stored by Init.
 */
using System;
using System.Collections.Generic;
using Glib.socket.handlers;
using Glib.src.utils;
using Glib.utils;
using org.osflash.signals;

namespace Glib.socket
{
    public class SocketController
    {
        private String _host;
        private int _port;
        private ITickDispatcher _tick;
        private SocketConnection _client;
        private Dictionary<int, SocketHandler_Base> _handlers;
        public readonly Signal CONNECT = new Signal();
        public readonly Signal<int> PingSgn = new Signal<int>();
        public readonly Signal DISCONNECT = new Signal();
        public readonly Signal CONNECTION_FAIL = new Signal();
        public readonly Signal HASH_ERROR = new Signal();
        public readonly Signal<string> ERROR = new Signal<string>();
        public readonly Signal<int, string> SERVER_ERROR = new Signal<int, string>();

        public SocketController()
        {
        }

        public bool Connected
        {
            get {return _client!=null && _client.Connected;}
        }

        public void Init(ITickDispatcher tick)
        {
            _tick = tick;
            _handlers = new Dictionary<int, SocketHandler_Base>();
            // SERVICE and DATA get separate SocketHandler_Data instances. A type with no entry
            // here, such as UPDATE, makes _getHandler throw.
            _handlers.Add(SocketTypes.AUTH, new SocketHandler_Auth());
            _handlers.Add(SocketTypes.SERVICE, new SocketHandler_Data());
            _handlers.Add(SocketTypes.DATA, new SocketHandler_Data());
            var hPing = new SocketHandler_Ping();
            // Handler signals are re-exposed as PingSgn and SERVER_ERROR, so callers listen to the
            // controller instead of the handlers.
            hPing.PING.add(onPinged);
            _handlers.Add(SocketTypes.PING, hPing);
            var hs = new SocketHandler_Error();
            hs.ERROR.add(_serverError);
            _handlers.Add(SocketTypes.ERROR, hs);
        }

        private void onPinged(int timestamp)
        {
            PingSgn.dispatch(timestamp);
        }

        private void _serverError(int code, string message)
        {
            SERVER_ERROR.dispatch(code, message);
        }

        public void Close()
        {
            if (_client != null)
            {
                _client.Close();
            }
        }

        /// <summary>
        /// The connection is destroyed first, so it fires no more events while each handler is
        /// destroyed and the listeners are removed.
        /// </summary>
        public void Destroy()
        {
            if (_client != null)
            {
                _client.Destroy();
            }

            _client = null;

            if (_handlers != null)
            {
                foreach (var h in _handlers.Values)
                {
                    h.Destroy();
                }

                _handlers.Clear();
                _handlers = null;
            }

            CONNECT.removeAll();
            DISCONNECT.removeAll();
            HASH_ERROR.removeAll();
            ERROR.removeAll();
            CONNECTION_FAIL.removeAll();
            SERVER_ERROR.removeAll();
            PingSgn.removeAll();
        }

        public void Connect(String host, int port)
        {
            _host = host;
            _port = port;
            // Init stores host and port in the new connection. Its signals are wired before
            // Connect, which blocks until the attempt completes or times out.
            _client = new SocketConnection();
            _client.Init(_host, _port, _tick);
            _client.CONNECT.add(_onConnected);
            _client.DISCONNECT.add(_onDisconnected);
            _client.ERROR.add(_onErrored);
            _client.HASH_ERROR.add(_onHashErrored);
            _client.RECEIVED.add(_onReceived);
            _client.CONNECTION_FAIL.add(_onConnectionFailed);
            _client.Connect();
        }

        private void _onConnectionFailed()
        {
            CONNECTION_FAIL.dispatch();
        }

        public void Ping()
        {
		    // A ping is a type-only message with no body, so its frame carries no hash.
		    _send(SocketTypes.PING);
        }

        private void _send(int type, SocketRequest_Base message = null)
        {
		    // A null request sends only the type; otherwise the request's SendBuffer becomes the
		    // body that SocketMessage hashes.
		    var m=new SocketMessage(type, message!=null?message.SendBuffer:null);
		    _client.Send(m);
        }

        public void Auth(SocketRequest_Base auth)
        {
            // Registers the request with the AUTH handler before the message leaves, as Request
            // does for any type.
            var h=_getHandler(SocketTypes.AUTH) as SocketHandler_Register;
            h.Register(auth);
            _send(SocketTypes.AUTH, auth);
        }

        public void Send(int type, SocketRequest_Message message)
        {
            _send(type, message);
        }

        public void RegisterCallback(int type, SocketRequest_Callback callback) 
        {
            // Registers a callback with the type's handler without sending anything.
            var h=_getHandler(type) as SocketHandler_Register;
            h.Register(callback);
        }

        public void Request(int type, SocketRequest_Adv request)
        {
            var h=_getHandler(type) as SocketHandler_Register;
            h.Register(request);
            _send(type, request);
        }

        private void _onReceived(SocketMessage message)
        {
            if (message == null)
            {
				throw new ArgumentNullException("message==null");
			}

            // An unknown type throws ArgumentException here, during the tick that delivered the
            // message.
            var h=_getHandler(message.Type);
            h.Handle(message);
        }

        private SocketHandler_Base _getHandler(int type)
        {
            // Checks the key first, so an unknown type raises ArgumentException with the type in
            // its message.
            if (!_handlers.ContainsKey(type))
            {
				throw new ArgumentException("Unknown type! Type=" + type);
			}

            return _handlers.Get(type);
        }

        private void _onHashErrored()
        {
            HASH_ERROR.dispatch();
        }

        private void _onErrored(string message)
        {
            ERROR.dispatch(message);
        }

        private void _onDisconnected()
        {
            DISCONNECT.dispatch();
        }

        private void _onConnected()
        {
            CONNECT.dispatch();
        }

    }
}
