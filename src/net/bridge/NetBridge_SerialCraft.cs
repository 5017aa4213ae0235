/*
 * Drives queued crafting on an object uid. BuySlot, AddTask and Start go through _send and return
 * nothing to the caller. GetProducts, ActualTime and SkipTime use _request and return promises
 * typed to their replies.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.net.sock.requests.data_request.gameObject;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public class NetBridge_SerialCraft : NetBridge_Base, INetBridge_SerialCraft
	{
		public void BuySlot(int uid)
		{
			_send(new SR_250_SerialCraft_BuySlot(uid));
		}
		
		public void AddTask(int uid, int recipeId)
		{
			_send(new SR_251_SerialCraft_AddTask(uid, recipeId));
		}

		/// <summary>
		/// The uid, recipe id and index are all copied into the request, and the promise resolves
		/// to the returned item points.
		/// </summary>
		public Promise<List<ItemPoint>> GetProducts(int uid, int recipeId, int index)
		{
			return _request(new SR_252_SerialCraft_GetProducts(uid, recipeId, index)).COMPLETE;
		}
		
		public void Start(int uid)
		{
			_send(new SR_253_SerialCraft_Start(uid));
		}

		public Promise<int> ActualTime(int uid)
		{
			return _request(new SR_254_SerialCraft_ActualTime(uid)).COMPLETE;
		}

		public Promise<int, ItemPoint> SkipTime(int uid, ItemPoint cost)
		{
			return _request(new SR_255_SerialCraft_SkipTime(uid, cost)).COMPLETE;
		}
	}
}
