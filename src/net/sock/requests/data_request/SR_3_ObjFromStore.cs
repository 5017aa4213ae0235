/*
 * Request 3 sends a short count and then one record per deploy position: the object id, repeated
 * each time, then the cell index and flip flag. It collects the uids the server returns into a
 * list dispatched through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.deploy;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_3_ObjFromStore : SocketRequest_Adv
	{
		public Promise<List<uint>> COMPLETE = new Promise<List<uint>>();

		private List<uint> _uids = new List<uint>();

		public SR_3_ObjFromStore (int objectId, List<DeployPosition> positions) : base (3)
		{
			this._sendBuffer.WriteShort (positions.Count);
			for(int i = 0; i < positions.Count; i++)
			{
				this._sendBuffer.WriteShort (objectId);
				this._sendBuffer.WriteInt (positions[i].cellIndex);
				this._sendBuffer.WriteBoolean (positions[i].flipped);
			}
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			this.COMPLETE.dispatch (this._uids);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			//uid
			if(receiveBuffer.BytesAvailable == 4)
			{
				this._uids.Add ((uint)receiveBuffer.ReadInt ());
			}
			else
			{
				for(int i = receiveBuffer.ReadShort (); i>0; i--)
				{
					this._uids.Add ((uint)receiveBuffer.ReadInt ());
				}
			}
		}
	}
}
