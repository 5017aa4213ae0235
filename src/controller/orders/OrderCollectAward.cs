/*
 * Collects the award of a slot in state 4. The award list comes from OrdersDataProvider, and
 * storage capacity is checked first. Only when StorageCmds calls storageReady are the server
 * request and the local award applied. The slot is updated locally right away rather than on the
 * server reply: sound, resources and drop effect, then the slot is reset to state 0 and signals
 * fire.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.model.orders;
using Brirerix.controller.storage;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.objects.brirerixObject.view;
using Brirerix.model.provider;
using Brirerix.controller.drop;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.sound;
using Mivotix.Di;

namespace Brirerix.controller.orders {
	public class OrderCollectAward : Command {
		[Inject]
		public OrdersProxy proxy;
		[Inject]
		public StorageCmds storageCmds;
		[Inject]
		public INetBridge_Orders srv;
		[Inject]
		public IResourceCmds ResourceCmds;
		[Inject]
		public OrderSignals orderSignals;
		[Inject]
		public OrdersDataProvider OrdersDataProvider;
		[Inject]
		public IServerTime ServerTime;
		[Inject]
		public IDropCmds DropCmds;
		[Inject]
		public DropCallDataFactory dropCallDataFactory;
		[Inject]
		public ISoundCmds SoundCmds;
		[Inject]
		public ServerSynchronizer ServerSynchronizer;

		private int _slotId;
		private OrderStateModel _data;
		private List<ItemPoint> _awards;
		private BrirerixObjectMediator _mediator;

		public OrderCollectAward Init (int SlotId, BrirerixObjectMediator mediator) {
			_mediator = mediator;
			_slotId = SlotId;
			return this;
		}

		public override void execute()
		{
			base.execute();

			_data = proxy.GetSlot(_slotId);
			if (_data.IsLocked.Value)
			{
				return;
			}

			if (_data.State == 4)
			{
				_awards = OrdersDataProvider.GetSlotAwards(_slotId);
				storageCmds.CheckFullStorage(_awards, storageReady);
			}
		}

		private void storageReady() {
			_data.IsLocked.SetValue(this, true);
			// The server reply is routed to ServerSynchronizer; onGetAward runs immediately after
			// the request, not on the reply.
			srv.GetAwards(_slotId).addOnce(ServerSynchronizer.OrderCollectAward(_slotId, _awards));
			onGetAward(_awards);
		}

		private void onGetAward (List<ItemPoint> awards) {
			SoundCmds.Play("order_collect_award");
			// The lock set in storageReady is released within the same call, since the local award
			// runs synchronously.
			_data.IsLocked.SetValue(this, false);
			ResourceCmds.Process(awards, false, true);
			DropCmds.Plus(dropCallDataFactory.OrderAward(awards, _mediator));
			// The order is kept before the slot is cleared so that AWARD_COLLECTED can still pass
			// its Needs.
			OrderModel orderModel = _data.Order;
			_data.Order = null;
			_data.State = 0;
			_data.TimestampState = ServerTime.CurrentTime;
			orderSignals.SLOT_STATE_CHANGE.dispatch(_slotId);
			orderSignals.AWARD_COLLECTED.dispatch(_slotId, awards, orderModel.Needs);
		}

	}
}
