/*
 * Typed request that keeps the base send buffer and offers a lazily created COMPLETE_BASE promise.
 * SocketHandler_Data removes it from its pool after one message.
 */
using org.osflash.signals;

namespace Glib.socket
{
	public class SocketRequest_Adv : SocketRequest_Typed
	{
		public SocketRequest_Adv(int type) : base(type)
		{
		}

		public Promise COMPLETE_BASE
		{
			get
			{
				if (this._COMPLETE_BASE == null)
				{
					this._COMPLETE_BASE = new Promise();
				}
				return this._COMPLETE_BASE;
			}
		}

		/// <summary>
		/// Dispatch is skipped when COMPLETE_BASE was never read, since no promise exists then.
		/// </summary>
		protected override void _handleComplete()
		{
			if (this._COMPLETE_BASE != null)
			{
				this._COMPLETE_BASE.dispatch();
			}
		}

		/// <summary>
		/// Sealed so that subclasses keep the buffer SocketRequest_Typed writes the type into.
		/// </summary>
		protected sealed override void _initSendBuffer()
		{
			base._initSendBuffer();
		}

		private Promise _COMPLETE_BASE;
	}
}
