/*
 * Passes every non-empty message body, unread, to the one request registered most recently. A
 * second Register replaces the first. A message that arrives before any Register throws.
 */
using System;
using Glib.socket;

namespace Glib.socket.handlers
{
	public class SocketHandler_Auth : SocketHandler_Register
	{
		public override void Destroy()
		{
		}

		public override void Handle(SocketMessage message)
		{
			// Body is read only after message is known non-null, and BytesAvailable only after
			// Body is.
			if (message == null)
			{
				throw new ArgumentNullException("message==null!");
			}
			if (message.Body == null)
			{
				throw new ArgumentNullException("message.Body==null!");
			}
			if (message.Body.BytesAvailable == 0)
			{
				throw new ArgumentException("message.Body.BytesAvailable == 0!");
			}
			if (this._request != null)
			{
				this._request.Handle(message.Body);
			}
			else
			{
				throw new ArgumentException("Unknown packet!");
			}
		}

		public override void Register(SocketRequest_Base request)
		{
			this._request = request;
		}

		private SocketRequest_Base _request;
	}
}
