/*
 * Sends one gid as an int and dispatches the map decoded by MapData.fromBuffer. Unlike the map
 * init reply, no trailing uid is read after the map.
 */
using Glib.socket;
using Brirerix.locations;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.playerInfo
{
	public class SR_1005_GetPlayerMap : SocketRequest_Adv
	{
		private MapData _map;

		public Promise<MapData> COMPLETE = new Promise<MapData>();

		public SR_1005_GetPlayerMap(int gid) : base(1005)
		{
			_sendBuffer.WriteInt(gid);
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_map);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_map = MapData.fromBuffer(receiveBuffer);
		}
	}
}
