/*
 * Drives two timer loops for clan helps. One loop refreshes free helps with
 * ComClan_ActualFreeHelps whenever server time reaches helpsInfo.timestampUpdate. The other loop
 * runs only while requestState is 0 and calls ComClan_ActualHelpRequestTime once the last request
 * is older than request_lifetime. In both loops the handler unsubscribes from the timer before
 * starting a command and resubscribes when the command reports back.
 */
using Brirerix.modules.clan.com;
using Brirerix.modules.clan.data;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;
using Brirerix.utils;
using Brirerix;

namespace Brirerix.modules.clan.control
{
	public class ClanClientHelpsHandler
	{
		[Inject]
		public IGlobalTimer timer;
		[Inject]
		public IServerTime serverTime;
		[Inject]
		public IInjector injector;
		[Inject]
		public UserProxy UserProxy;

		public ClansStateInfo stateInfo;
		public ClansInfo info;

		public ClanClientHelpsHandler()
		{
		}

		private ClanHelpStateInfo _targetInfo
		{
			get
			{ return this.stateInfo.helpsInfo; }
		}

		public virtual void init()
		{
			// Starts the free-helps loop through the parameterless overload, which passes an empty
			// key so the error check does not stop it.
			this._actualFreeHelps();
			this._targetInfo.REQUEST_STATE_UPDATE.add(this._onRequestsUpdate);
			this._onRequestsUpdate();
		}

		private void _onRequestsUpdate()
		{
			// A requestState of 0 is the only case that needs watching; any other state stops the
			// lifetime timer.
			if(this._targetInfo.requestState == 0)
			{
				this.timer.onTick.add(this._onTickLastRequest);
				this._onTickLastRequest();
			}
			else
			{
				this.timer.onTick.remove(this._onTickLastRequest);
			}
		}

		private void _onTickLastRequest()
		{
			// For example, with requestTimestamp 1000 and request_lifetime 300, the check first
			// passes at server time 1300.
			if(this.serverTime.CurrentTime - this._targetInfo.requestTimestamp >= this.info.request_lifetime)
			{
				this.timer.onTick.remove(this._onTickLastRequest);
				ComClan_ActualHelpRequestTime cmd = this.injector.GetInstance(typeof(ComClan_ActualHelpRequestTime)) as ComClan_ActualHelpRequestTime;
				cmd.finish.addOnce(this._onLastRequestActual);
				cmd.execute();
			}
		}

		private void _onLastRequestActual()
		{
			// The lifetime timer restarts only if the refresh left requestState at 0; otherwise it
			// stays stopped until REQUEST_STATE_UPDATE fires again.
			if(this._targetInfo.requestState == 0)
			{
				this.timer.onTick.add(this._onTickLastRequest);
				this._onTickLastRequest();
			}
		}

		private void _onTick()
		{
			if(this.serverTime.CurrentTime >= this._targetInfo.timestampUpdate)
			{
				// Removing the tick first keeps the refresh from starting again on every timer
				// event while it is pending.
				this.timer.onTick.remove(this._onTick);
				ComClan_ActualFreeHelps com = this.injector.GetInstance(typeof(ComClan_ActualFreeHelps)) as ComClan_ActualFreeHelps;
				com.info = this._targetInfo;
				com.Out.addOnce(this._actualFreeHelps);
				com.execute();
			}
		}

		private void _actualFreeHelps(string key)
		{
			// An error result leaves the tick unsubscribed, so free helps are not refreshed again
			// by this handler until _actualFreeHelps is called once more.
			if(key == "out_error")
				return;

			this.timer.onTick.add(this._onTick);
			this._onTick();

		}

		private void _actualFreeHelps()
		{
			this._actualFreeHelps(string.Empty);
		}

	}
}
