/*
 * Typed request whose lazily created BASE_COMPLETE signal is dispatched after each handled
 * message. It has no send buffer. SocketHandler_Data keeps it registered and allows only one as
 * the first request per type.
 */
using org.osflash.signals;

namespace Glib.socket
{
	public class SocketRequest_Callback : SocketRequest_Typed
	{
		public SocketRequest_Callback(int type) : base(type)
		{
		}

		public Signal BASE_COMPLETE
		{
			get
			{
				if (this._BASE_COMPLETE == null)
				{
					this._BASE_COMPLETE = new Signal();
				}
				return this._BASE_COMPLETE;
			}
		}

		protected override void _handleComplete()
		{
			if (this._BASE_COMPLETE != null)
			{
				this._BASE_COMPLETE.dispatch();
			}
		}

		/// <summary>
		/// Empty and sealed, so _sendBuffer stays null, SendBuffer returns null and the type is
		/// never written.
		/// </summary>
		protected sealed override void _initSendBuffer()
		{
		}

		private Signal _BASE_COMPLETE;
	}
}
