/*
 * Buys an object in the farm by its int uid and dispatches the int uid read back from the reply.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_217_BuyObjInFarm : SocketRequest_Adv
	{
		public Promise<int> COMPLETE = new Promise<int>();
		private int _uid;

        public SR_217_BuyObjInFarm(int uid) : base(SocketRequestType.BUY_OBJ_IN_FARM)
        {
            // to buffer
			_sendBuffer.WriteInt(uid);
		}

		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_uid);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    // The dispatched uid comes from this read, not from the constructor argument, which is
		    // only sent.
		    _uid = receiveBuffer.ReadInt();
		}
	}
}
