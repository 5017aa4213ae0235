/*
 * Sends a list of Pids. For each entry the reply holds a Pid followed by its Gid int, which is
 * stored on that Pid. The list is then dispatched through COMPLETE.
 */
using System.Collections.Generic;
using System.Linq;
using Glib.socket;
using Brirerix.model.account;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.playerInfo
{
	public class SR_1000_GetGids : SocketRequest_Adv
	{
		private List<Pid> _list = new List<Pid>();

		public Promise<List<Pid>> COMPLETE = new Promise<List<Pid>>();

		public SR_1000_GetGids(List<Pid> list) : base(1000)
		{
			// The count is written before the entries and is the number of non-null entries.
			_sendBuffer.WriteShort(list.Count(p => p != null));
			// Null entries are skipped so that the entries written match the count written above.
			// A null list throws before anything is written.
			foreach (Pid item in list)
			{
				if (item != null)
				{
					item.toBuffer(_sendBuffer);
				}
			}
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_list);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			int num = receiveBuffer.ReadShort();
			while (num > 0)
			{
				// Each Gid directly follows its Pid, so for a count of 2 the reply reads Pid, int,
				// Pid, int.
				Pid pid = Pid.fromBuffer(receiveBuffer);
				pid.Gid = receiveBuffer.ReadInt();
				_list.Add(pid);
				num--;
			}
		}
	}
}
