/*
 * Service request 27 (ServiceType.DROP_STORAGE_GET_LEVEL) sends the service key and a storage key.
 * It reads a single byte from the reply as the level and dispatches it through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S27_GetPotentialLevel : SocketRequest_Adv
	{
		private int _level;
		
		public Promise<int> COMPLETE = new Promise<int>();

		public SR_S27_GetPotentialLevel (string serviceKey, string storageKey) : base (27)
		{
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteString (storageKey, true);
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			this.COMPLETE.dispatch(this._level);
		}
		
		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			this._level = receiveBuffer.ReadByte();
		}
	}
}
