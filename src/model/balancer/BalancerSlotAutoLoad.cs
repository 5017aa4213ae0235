using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// Loads every open slot of the balancer's order whose target the player already has, without
	/// offering to buy anything.
	/// </summary>
	public class BalancerSlotAutoLoad : Command
	{
		[Inject] public BalancerProxy Proxy;
		[Inject] public ResourceProxy ResourceProxy;
		[Inject] public IInjector Injector;

		private int _gid;

		public BalancerSlotAutoLoad Init(int gid)
		{
			_gid = gid;
			return this;
		}

		public override void execute()
		{
			base.execute();
			BalancerModel model = Proxy.Models.Get(_gid);
			if (model == null || model.State != BalancerStates.InOrder || model.Order == null) return;
			for (int i = 0; i < model.Order.Slots.Count; i++)
			{
				BalancerSlot slot = model.Order.Slots[i];
				if (!slot.IsComplete && ResourceProxy.RealStore.check(slot.Target))
					Injector.GetInstance<BalancerSlotLoad>().Init(_gid, i).execute();
			}
		}
	}
}
