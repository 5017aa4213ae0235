using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Loads every open slot of the order whose target item is already in the store, buying
	/// nothing.
	/// </summary>
	public class BalancerSlotAutoLoad : Command {
		[Inject] public IInjector Injector;
		[Inject] public BalancerProxy Proxy;
		[Inject] public ResourceProxy ResourceProxy;

		private int _gid;

		public BalancerSlotAutoLoad Init(int gid) {
			_gid = gid;
			return this;
		}

		public override void execute() {
			base.execute();
			BalancerModel model = Proxy.Models.Get(_gid);
			if (model == null || model.State != BalancerStates.InOrder) return;
			for (int i = 0; i < model.Order.Slots.Count; i++) {
				if (model.IsPossibleToLoadSlot(i) && ResourceProxy.RealStore.check(model.Order.Slots[i].Target))
					Injector.GetInstance<BalancerSlotLoad>().Init(_gid, i).execute();
			}
		}
	}
}
