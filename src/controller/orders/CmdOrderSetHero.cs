/*
 * Stores the chosen hero for an order slot in the profile options, after checking that the slot
 * exists and throwing if it does not.
 */
using System;
using Glib.utils.commands;
using Brirerix.modules.profileOptions;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.controller.orders {
	
	public class CmdOrderSetHero : ICommand {
		[Inject]
		public ProfileOptions ProfileOptions;
		[Inject]
		public OrdersProxy OrdersProxy;

		private int _slotIndex;
		private int _heroId;

		public CmdOrderSetHero Init(int slotIndex, int heroId)
		{
			_slotIndex = slotIndex;
			_heroId = heroId;
			return this;
		}

		public void execute()
		{
			if (OrdersProxy.GetSlotInfo (_slotIndex) == null) {
				throw new Exception("OrdersProxy.GetSlotInfo"+_slotIndex+"==null");
			}

			// OrderDecline deletes this same key, so the choice lasts only until the slot's order
			// is declined.
			ProfileOptions.order_heroes.setValue(_slotIndex, _heroId);
		}
	}
}
