/*
 * Routes request objects from the derived bridges to one shared SocketController. The data-channel
 * helpers first ask LocalRequests whether the message type is local and, if so, keep it off the
 * socket. The service-channel helpers and _auth always use the socket. Init must run before any
 * helper, because every socket path uses the field it sets.
 */
namespace Brirerix.net.bridge {
	using global::Glib.socket;

	public class NetBridge_Base : INetBridge {
		private SocketController _socket;

		public NetBridge_Base() {
		}

		public void Init(SocketController socket) {
			this._socket = socket;
		}

		protected void _send(SocketRequest_Message m) {
			if (LocalRequests.IsLocal(m.Type)) {}
			else {
				_socket.Send(SocketTypes.DATA, m);
			}
		}

		protected T _registerCallback<T>(T m) where T : SocketRequest_Callback {
			if (LocalRequests.IsLocal(m.Type)) {}
			else {
				this._socket.RegisterCallback(SocketTypes.DATA, m);
			}
			return m;
		}
		protected T _request<T>(T m) where T : SocketRequest_Adv {
			// A local request is answered by HandleImitation with the per-type delay from
			// LocalRequests. The same object is returned on both paths, so callers can read its
			// promise either way.
			if (LocalRequests.IsLocal(m.Type)) {
				m.HandleImitation(LocalRequests.Delay(m.Type));
			}
			else {
				this._socket.Request(SocketTypes.DATA, m);
			}
			return m;
		}

		protected void _serviceSend(SocketRequest_Message m) {
			this._socket.Send(SocketTypes.SERVICE, m);
		}

		protected T _serviceRegisterCallback<T>(T m) where T : SocketRequest_Callback {
			this._socket.RegisterCallback(SocketTypes.SERVICE, m);
			return m;
		}

		protected T _serviceRequest<T>(T m) where T : SocketRequest_Adv {
			this._socket.Request(SocketTypes.SERVICE, m);
			return m;
		}

		protected void _auth(SocketRequest_Base m) {
			this._socket.Auth(m);
		}
	}
}
