/*
 * Wraps the rep requests, each built from its arguments and sent through _request. OpenBox
 * resolves to a list of item points. GetDecor returns the untyped COMPLETE_BASE promise, so it
 * yields no value.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.rep.data;
using Brirerix.net.sock.requests.data_request;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public class NetBridge_Rep : NetBridge_Base, INetBridge_Rep
	{
		public Promise<RepStateInfo> Init()
		{
			return _request(new SR_2900_RepInit()).COMPLETE;
		}

		public Promise<bool> Activate()
		{
			return _request(new SR_2901_RepActivate()).COMPLETE;
		}

		public Promise<bool> GetUpgrade(int itemId)
		{
			return _request(new SR_2902_RepGetUpgrade(itemId)).COMPLETE;
		}

		public Promise<List<ItemPoint>> OpenBox()
		{
			return _request(new SR_2903_RepOpenBox()).COMPLETE;
		}

		public Promise GetDecor(int itemId)
		{
			return _request(new SR_2904_RepGetDecor(itemId)).COMPLETE_BASE;
		}
	}
}
