/*
 * Activates the academy. If it is already active, the command finishes at once; otherwise it waits
 * for the configured trigger, if there is one, and then asks the server. Only a true reply marks
 * the academy active, stamps the server time, dispatches Activated and adds the box mediator.
 */
using Brirerix.catalystEvent;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;
using Glib.utils.commands;

namespace Brirerix.controller.academy
{
	public class ComAcademyActivate : Command
	{
		[Inject]
		public INetBridge_Academy Srv;
		[Inject]
		public AcademySignals AcademySignals;
		[Inject]
		public AcademyProxy Proxy;
		[Inject]
		public GameEventsMng GameEventsMng;
		[Inject]
		public IServerTime ServerTime;
		[Inject]
		public IAcademyCmds AcademyCmds;

		TriggerHandler _activateHandler;


		public override void execute()
		{
			base.execute();

			if (Proxy.IsActive)
			{
				activateComplete();
				return;
			}

			if (Proxy.ActivateTrigger == null)
			{
				activate();
			}
			else
			{
				_activateHandler = GameEventsMng.triggerHandler_byInfo(Proxy.ActivateTrigger);
				_activateHandler.add(triggerComplete);
				_activateHandler.listen();
			}
		}

		void triggerComplete()
		{
			// The handler is destroyed before the request, so the trigger cannot start a second
			// activation.
			_activateHandler.destroy();
			_activateHandler = null;
			activate();
		}
		void activate()
		{
			Srv.Activate().addOnce(requestComplete);
		}

		void requestComplete(bool isActive)
		{
			Proxy.IsActive = isActive;

			// A false reply leaves the academy inactive, and Activated is not dispatched.
			if (Proxy.IsActive)
			{
				Proxy.TimestampActivate = ServerTime.CurrentTime;
				activateComplete();
			}
		}

		void activateComplete()
		{
			AcademySignals.Activated.dispatch();
			AcademyCmds.AddMediator();
		}
	}
}
