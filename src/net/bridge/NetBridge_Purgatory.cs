/*
 * Requests the purgatory item list, and asks for one item at a given position and flip state. Each
 * call returns the request's typed completion promise.
 */
using System.Collections.Generic;
using Brirerix.model.account;
using Brirerix.modules.purgatory.model;
using Brirerix.net.sock.requests.data_request;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public class NetBridge_Purgatory : NetBridge_Base, INetBridge_Purgatory
	{
		public Promise<List<PurgatoryItem>> Init()
		{
			return _request(new SR_1600_PurgatoryInit()).COMPLETE;
		}

		public Promise<int> GetObj(PurgatoryItem item, int position, bool isFlipped)
		{
			return _request(new SR_1601_PurgatoryGetObj(item, position, isFlipped)).COMPLETE;
		}
	}
}
