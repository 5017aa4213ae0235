/*
 * Reads an error code and optional text from a message, keeps both for Code and Message, and
 * dispatches them on ERROR. Destroy removes ERROR's listeners.
 */
using System;
using org.osflash.signals;

namespace Glib.socket.handlers
{
	internal class SocketHandler_Error : SocketHandler_Base
	{
		public int Code
		{
			get
			{
				return this._code;
			}
		}

		public string Message
		{
			get
			{
				return this._message;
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
			// The code alone needs two bytes.
			if (message.Body.BytesAvailable < 2)
			{
				throw new ArgumentException("message.Body.BytesAvailable < 2!");
			}
			this._code = message.Body.ReadShort();
			// Text is read only when more than two bytes remain after the code; with 0, 1 or 2
			// bytes left, Message is null.
			this._message = ((message.Body.BytesAvailable <= 2) ? null : message.Body.ReadStringShort());
			this.ERROR.dispatch(this._code, this._message);
		}

		public override void Destroy()
		{
			this.ERROR.removeAll();
		}

		private int _code;

		private string _message;

		public readonly Signal<int, string> ERROR = new Signal<int, string>();
	}
}
