/*
 * Exposes the party module's server calls. Most methods send one request through _request and
 * return its typed completion promise. PartyUserUpdated is instead a pushed signal obtained
 * through _registerCallback, not a reply to any call. The promises from OrderDecline and
 * UserRemoveSubscription are untyped, so they report completion without data.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.party.data;
using Brirerix.net.sock.requests.data_request.party;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	/// <summary>
	/// The update signal is registered lazily and kept in a field, so every reader shares one
	/// registration instead of adding a new callback on each access.
	/// </summary>
	public class NetBridge_Party : NetBridge_Base, INetBridge_Party
	{
		private SR_1914_PartyUser_Updated _userPartyUpdated;
		
		
		public Signal<int, PartyInfo> PartyUserUpdated
		{
			get
			{
				// Nothing is registered until a caller first reads the property, so a bridge whose
				// update signal is never read adds no callback.
				if (_userPartyUpdated == null)
				{
					_userPartyUpdated = _registerCallback(new SR_1914_PartyUser_Updated());
				}
				
				return _userPartyUpdated.COMPLETE;
			}
		}
		

		public Promise<PartyInfo> Init()
		{
			return _request(new SR_1900_PartyInit()).COMPLETE;
		}
		
		
		public Promise<bool> Activate()
		{
			return _request(new SR_1901_PartyActivate()).COMPLETE;
		}
		
		
		public Promise<int, int, PartyOrderInfo> GetOrders()
		{
			return _request(new SR_1902_PartyGetOrders()).COMPLETE;
		}
		
		
		public Promise<int, PartyOrderInfo> ActualRespawn()
		{
			return _request(new SR_1903_PartyActualRespawn1()).COMPLETE;
		}
		
		
		public Promise<ItemPoint, PartyOrderInfo> Skip(ItemPoint cost)
		{
			return _request(new SR_1905_PartySkip(cost)).COMPLETE;
		}
		
		
		public Promise<bool> SlotComplete(int slotIndex)
		{
			return _request(new SR_1907_PartySlotComplete(slotIndex)).COMPLETE;
		}

		public Promise<int, int, List<ItemPoint>> ActualOrderTime()
		{
			return _request(new SR_1908_PartyActualOrderTime()).COMPLETE;
		}

		public Promise<List<ItemPoint>> OrderComplete()
		{
			return _request(new SR_1909_PartyOrderComplete()).COMPLETE;
		}

		public Promise<List<ItemPoint>> GetAward()
		{
			return _request(new SR_1910_PartyGetAward()).COMPLETE;
		}

		public Promise OrderDecline()
		{
			return _request(new SR_1911_PartyOrderDecline()).COMPLETE_BASE;
		}
		
		
		/// <summary>
		/// The gid is passed unchanged into the request, and the reply's int and PartyInfo arrive
		/// together as one two-value promise.
		/// </summary>
		public Promise<int, PartyInfo> UserAddSubscription(int gid)
		{
			return _request(new SR_1912_PartyUserAddSub(gid)).COMPLETE;
		}

		public Promise UserRemoveSubscription(int gid)
		{
			return _request(new SR_1913_PartyUserRemoveSub(gid)).COMPLETE_BASE;
		}
	}
}
