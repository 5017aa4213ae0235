using System.Collections.Generic;
using Brirerix.model.proxy;
using Brirerix.modules;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.orders {
	/// <summary>
	/// The orders module: OrdersInit loads the slots and sets Info and Trigger; once access is
	/// granted, one OrderControl per configured slot drives that slot.
	/// </summary>
	public class OrdersMng : GameAccessableModule {
		[Inject]
		public IInjector injector;
		[Inject]
		public OrderCommands commands;
		[Inject]
		public OrdersProxy proxy;
		[Inject]
		public INetBridge_Orders srv;

		private readonly List<OrderControl> _controls = new List<OrderControl>();

		public override void Init() {
			base.Init();
			commands.InitModule();
		}

		protected override void triggerComplete() {
			srv.Activate().addOnce(accessComplete);
		}

		protected override void accessComplete(bool success) {
			base.accessComplete(success);
			if (success) ready();
		}

		protected override void _ready() {
			base._ready();
			if (_controls.Count > 0) return;
			foreach (int slotId in proxy.SlotInfo.Keys) {
				OrderControl control = new OrderControl { SlotId = slotId };
				injector.InjectInto(control);
				_controls.Add(control);
				control.Init();
			}
		}
	}
}
