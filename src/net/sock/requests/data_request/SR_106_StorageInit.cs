/*
 * Request 106 reads a short-counted list of storage id and value pairs from the reply into _info,
 * then dispatches that dictionary through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_106_StorageInit : SocketRequest_Adv
	{
		public Promise<Dictionary<int, int>> COMPLETE = new Promise<Dictionary<int, int>>();

		private Dictionary<int, int> _info = new Dictionary<int, int>();

		public SR_106_StorageInit () : base (106)
		{
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			this.COMPLETE.dispatch (this._info);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			for(int count = receiveBuffer.ReadUnsignedShort(); count > 0; count--)
			{
				int storageId = receiveBuffer.ReadShort ();
				// Indexer assignment means a repeated storage id keeps the last value read, where
				// Add would throw.
				this._info[storageId] = receiveBuffer.ReadShort ();
			}
		}
	}
}
