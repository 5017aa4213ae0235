/*
 * Asks for the current craft time of one slot of a game object, sending the uid as an int and the
 * slot index as a byte. It dispatches the single int time the reply carries.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_210_ActualParalCraftTime : SocketRequest_Adv
	{
		public Promise<int> COMPLETE = new Promise<int>();
		private int _time;

        public SR_210_ActualParalCraftTime(int uid, int slotIndex) : base(SocketRequestType.ACTUAL_PARAL_CRAFT_TIME)
        {
            // to buffer
			_sendBuffer.WriteInt(uid);
            _sendBuffer.WriteByte(slotIndex);
		}

		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_time);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    _time = receiveBuffer.ReadInt();
		}
	}
}
