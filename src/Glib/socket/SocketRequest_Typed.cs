/*
 * Adds a numeric type to a request and writes it into the send buffer when one exists.
 */
using System;

namespace Glib.socket
{
	public class SocketRequest_Typed : SocketRequest_Base
	{
		public SocketRequest_Typed(int type)
		{
			this._type = type;
			// The buffer is null for SocketRequest_Callback; otherwise the type becomes the first
			// value written.
			if (this._sendBuffer != null)
			{
				this._sendBuffer.WriteShort(this._type);
			}
		}

		public int Type
		{
			get
			{
				return this._type;
			}
		}

		private int _type;
	}
}
