/*
 * Sends slot-based crafting requests keyed by an object uid and a slot index. Start and BuySlot go
 * through _send and give the caller nothing to wait on. Skip, ActualTime and GetAward go through
 * _request and return a promise typed to the reply.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.proxy.payment;
using Brirerix.net.sock.requests.data_request.gameObject;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	class NetBridge_ParalCraft : NetBridge_Base, INetBridge_ParalCraft
	{
		public void Start(int uid, int slotIndex, int recipeId)
		{
			_send(new SR_208_StartParalCraft(uid, slotIndex, recipeId));
		}

		public Promise< int, ItemPoint > Skip(int uid, int slotIndex, ItemPoint cost)
		{
			return _request(new SR_209_SkipParalCraft(uid, slotIndex, cost)).COMPLETE;
		}

		public Promise< int > ActualTime(int uid, int slotIndex)
		{
			return _request(new SR_210_ActualParalCraftTime(uid, slotIndex)).COMPLETE;
		}
		
		public Promise<List< ItemPoint >> GetAward(int uid, int slotIndex)
		{
			return _request(new SR_211_GetParalCraftAward(uid, slotIndex)).COMPLETE;
		}

		public void BuySlot(int uid, int slotIndex)
		{
			_send(new SR_212_BuyParalCraftSlot(uid, slotIndex));
		}
	}
}
