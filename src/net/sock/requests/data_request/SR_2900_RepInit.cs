/*
 * Parses the rep module state, starting with an access flag. Only when access is granted does the
 * reply also carry an activation timestamp, a short-counted list of upgrade states and a trailing
 * short next_level.
 */
using Glib.socket;
using Brirerix.modules.rep.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2900_RepInit : SocketRequest_Adv
	{
		private RepStateInfo _info;

		public Promise<RepStateInfo> COMPLETE = new Promise<RepStateInfo>();

		public SR_2900_RepInit() : base(2900)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_info = new RepStateInfo();
			_info.isAccess = receiveBuffer.ReadBoolean();
			if (_info.isAccess)
			{
				_info.timestampActivate = receiveBuffer.ReadInt();
				int num = receiveBuffer.ReadShort();
				while (num > 0)
				{
					RepItemStateInfo repItemStateInfo = new RepItemStateInfo();
					repItemStateInfo.fromBuffer(receiveBuffer);
					// Entries are keyed by itemId, so a repeated id overwrites the earlier entry
					// and the last one read wins.
					_info.upgrades[repItemStateInfo.itemId] = repItemStateInfo;
					num--;
				}
				// This is read only after every upgrade entry, since it follows them in the
				// buffer.
				_info.next_level = receiveBuffer.ReadShort();
			}
		}
	}
}
