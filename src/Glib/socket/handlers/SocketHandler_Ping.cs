/*
 * Reads a timestamp from a ping message, stores it for Timestamp and dispatches it on PING.
 * Destroy removes PING's listeners.
 */
using System;
using org.osflash.signals;

namespace Glib.socket.handlers
{
	internal class SocketHandler_Ping : SocketHandler_Base
	{
		public int Timestamp
		{
			get
			{
				return this._timestamp;
			}
		}

		public override void Handle(SocketMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message==null!");
			}
			if (message.Body == null)
			{
				throw new ArgumentNullException("message.Body==null!");
			}
			// Bodies shorter than four bytes throw before ReadInt is attempted.
			if (message.Body.BytesAvailable < 4)
			{
				throw new ArgumentException("message.Body.BytesAvailable < 4!");
			}
			this._timestamp = message.Body.ReadInt();
			this.PING.dispatch(this._timestamp);
		}

		public override void Destroy()
		{
			this.PING.removeAll();
		}

		private int _timestamp;

		public readonly Signal<int> PING = new Signal<int>();
	}
}
