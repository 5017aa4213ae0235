/*
 * Loads the list of check points with Init. Each updated or removed check point is reported
 * through _send, which gives the caller no promise to wait on.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.net.sock.requests.data_request;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public class NetBridge_Scripts : NetBridge_Base, INetBridge_Scripts
	{
		public Promise<List<CheckPoint>> Init()
		{
			return _request(new SR_1400_ScriptsInit()).COMPLETE;
		}

		public void CheckPointUpdate(CheckPoint checkPoint)
		{
			_send(new SR_1401_CheckPointUpdate(checkPoint));
		}

		public void CheckPointRemove(CheckPoint checkPoint)
		{
			_send(new SR_1402_CheckPointRemove(checkPoint));
		}
	}
}
