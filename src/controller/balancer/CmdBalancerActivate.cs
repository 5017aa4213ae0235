/*
 * For the user's own balancer, an already active model gets its controller at once. Otherwise the
 * activation request goes out immediately when the balancer info has no trigger, or else when the
 * trigger fires. A refused request re-arms the trigger. Success destroys the trigger, marks the
 * model active in WaitOrder with both timestamps set, then creates and injects a
 * BalancerController before dispatching Activated.
 */
using Glib.utils;
using Glib.utils.commands;
using Brirerix.catalystEvent;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Another user's balancer is subscribed to. The user's own balancer is activated on the server
	/// once its activation trigger fires, and then gets a BalancerController.
	/// </summary>
	public class CmdBalancerActivate : Command {
		[Inject] public IInjector Injector;
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public UserProxy UserProxy;
		[Inject] public GameEventsMng Events;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;
		private TriggerHandler _trigger;

		public CmdBalancerActivate Init(int gid) {
			_gid = gid;
			return this;
		}

		public override void execute() {
			base.execute();
			// Any gid other than the user's goes to the subscribe command and is never activated
			// here.
			if (_gid != UserProxy.Gid) {
				Injector.GetInstance<CmdBalancerAddSubscribe>().Init(_gid).execute();
				return;
			}

			_model = Proxy.Models.Get(_gid);
			if (_model == null) return;
			if (_model.IsActive) {
				activated();
				return;
			}

			var info = Proxy.GetBalancerInfo(_model.Id);
			if (info == null || info.Activate == null) {
				request();
				return;
			}
			_trigger = Events.triggerHandler_byInfo(info.Activate);
			_trigger.add(request);
			_trigger.listen();
		}

		private void request() {
			// Listening stops, so the trigger can't fire a second request while one is pending.
			if (_trigger != null) _trigger.stopListen();
			Srv.Activate(_model.Id).addOnce(onActivate);
		}

		private void onActivate(int moduleId, bool isSuccess) {
			// On refusal the trigger listens again.
			if (!isSuccess) {
				// With no trigger, a refusal leaves the model inactive and nothing listens.
				if (_trigger != null) _trigger.listen();
				return;
			}
			if (_trigger != null) _trigger.destroy();
			_trigger = null;

			_model.IsActive = true;
			_model.TimestampActivate = ServerTime.CurrentTime;
			_model.State = BalancerStates.WaitOrder;
			_model.TimestampState = ServerTime.CurrentTime;
			activated();
		}

		private void activated() {
			var controller = new BalancerController();
			Injector.InjectInto(controller);
			controller.Init(_gid);
			Signals.Activated.dispatch(_gid);
		}
	}
}
