/*
 * Reads a short count and then that many CheckPoint entries, each decoded by
 * CheckPoint.fromBuffer. The resulting list is dispatched through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.confs;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_1400_ScriptsInit : SocketRequest_Adv
	{
		/// <summary>
		/// The list is created once with the object, so each _handle call appends to it. A count of
		/// zero or less leaves it empty.
		/// </summary>
		private List<CheckPoint> _checkPoints = new List<CheckPoint>();

		public Promise<List<CheckPoint>> COMPLETE = new Promise<List<CheckPoint>>();

		public SR_1400_ScriptsInit() : base(1400)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_checkPoints);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			int num = receiveBuffer.ReadShort();
			while (num > 0)
			{
				_checkPoints.Add(CheckPoint.fromBuffer(receiveBuffer));
				num--;
			}
		}
	}
}
