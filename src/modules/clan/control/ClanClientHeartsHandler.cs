/*
 * Keeps the client's heart resource in step with clan heart state. init moves pending player
 * hearts into the real store, subscribes to clan updates and to the global timer, and listens for
 * period changes. While the heart timestamp is in the past, the handler pauses its timer, runs
 * ComClan_ActualHeartsModule, and resumes when that command finishes. On a period change, or when
 * the user is no longer in a clan, it passes the whole stored heart count to ResourceCmds.Process.
 */
using Brirerix.model.proxy;
using Brirerix.modules.clan.com;
using Brirerix.modules.clan.data;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.modules.storage.model;
using Mivotix.Di;
using Brirerix.utils;
using Brirerix;

namespace Brirerix.modules.clan.control
{
	public class ClanClientHeartsHandler
	{
		[Inject]
		public ResourceProxy resource;
		[Inject]
		public IResourceCmds ResourceCmds;
		[Inject]
		public IGlobalTimer timer;
		[Inject]
		public IServerTime serverTime;
		[Inject]
		public IInjector injector;

		public ClansStateInfo stateInfo;
		public INetBridge_Clans srv;

		private ComClan_ActualHeartsModule _actualCmd;

		public ClanClientHeartsHandler()
		{
		}

		private ClanHeartsStateInfo _heartsInfo
		{
			get
			{ return this.stateInfo.hearts; }
		}

		public virtual void init()
		{
			if(this._heartsInfo.playerHearts > 0)
			{
				// Adds the pending amount to the stored count; for example, 3 stored and 2 pending
				// gives 5, and pending is then zeroed so the hearts are not added twice.
				this.resource.RealStore.SetItemCount(ItemUtils.element(ResID.HEARTS), this.resource.RealStore.GetCount(ResID.HEARTS, 0) + this._heartsInfo.playerHearts);
				this._heartsInfo.playerHearts = 0;
			}

			this.stateInfo.clanUpdateSgn.add(this._onEvent);
			this.timer.onTick.add(this._tick);
			// An immediate tick handles a timestamp that is already due without waiting for the
			// next timer event.
			this._tick();
			this._heartsInfo.CHANGE_PERIOD.add(this._onPeriodUpdated);
		}

		private void _onPeriodUpdated()
		{
			this._removeHearts();
		}

		private void _tick()
		{
			if(this._heartsInfo.timestamp <= this.serverTime.CurrentTime)
			{
				// Unsubscribing before the command starts stops later ticks from launching
				// duplicates while it runs; _onActual subscribes again.
				this.timer.onTick.remove(this._tick);
				if(this._actualCmd != null)
					this._actualCmd.reset();

				this._actualCmd = this.injector.GetInstance(typeof(ComClan_ActualHeartsModule)) as ComClan_ActualHeartsModule;
				this._actualCmd.info = this._heartsInfo;
				this._actualCmd.finish.addOnce(this._onActual);
				this._actualCmd.execute();
			}
		
		}

		private void _onActual()
		{
			this._actualCmd = null;
			this.timer.onTick.add(this._tick);
			// The immediate tick rechecks the refreshed timestamp; if it is still not in the
			// future, another refresh starts at once.
			this._tick();
		}

		private void _onEvent()
		{
			if(!this.stateInfo.inClan)
				this._removeHearts();
		}

		private void _removeHearts()
		{
			// Nothing is processed when the store holds no hearts.
			int count = this.resource.RealStore.GetCount(ResID.HEARTS, 0);

			if(count <= 0)
				return;

			ItemPoint point = ItemUtils.element(ResID.HEARTS);
			// The point carries the full current count, so all stored hearts are handed over in a
			// single call.
			point.count = count;
			this.ResourceCmds.Process(point, true, true);
		}

	}


}
