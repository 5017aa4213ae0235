/*
 * Base request with a send buffer and a receive path. Handle and HandleImitation each run their
 * own hook and then _handleComplete. Subclasses therefore override _handle, _handleImitation and
 * _handleComplete.
 */
using Glib.utils;
using UnityEngine;

namespace Glib.socket
{
	public class SocketRequest_Base
	{
		/// <summary>
		/// Calls a virtual method from the constructor, so a subclass override runs before the
		/// subclass's own constructor body; SocketRequest_Typed relies on the buffer existing by
		/// then.
		/// </summary>
		public SocketRequest_Base()
		{
			this._initSendBuffer();
		}

		internal ByteArray SendBuffer
		{
			get
			{
				return this._sendBuffer;
			}
		}

		protected virtual void _initSendBuffer()
		{
			this._sendBuffer = new ByteArray();
		}

		protected virtual void _handle(ByteArray receiveBuffer)
		{
		}

		internal void Handle(ByteArray receiveBuffer)
		{
			this._handle(receiveBuffer);
			this._handleComplete();
		}

		protected virtual void _handleComplete()
		{
		}

		public void HandleImitation(float delay)
		{
			this._HandleImitation();
		}

		private void _HandleImitation()
		{
			this._handleImitation();
			this._handleComplete();
		}

		protected virtual void _handleImitation()
		{
		}

		protected ByteArray _sendBuffer;
	}
}
