/*
 * Behaviour that publishes the current user's clan status. On start it either watches for leaving
 * the clan and loads the clan's user-status provider, or watches for joining. Join and leave
 * handlers re-arm each other through addOnce, so exactly one of the two is pending at a time. Each
 * provider update refreshes status from the user's gid, and STATUS_CHANGED fires after every
 * change.
 */
using Glib.behavior;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.dataProvider;
using Brirerix;
using Mivotix.Di;
using Brirerix.userData;

namespace Brirerix.modules.clan.control
{
	public class UserClanStatusObserver : Behavior
	{
		public org.osflash.signals.Signal STATUS_CHANGED = new org.osflash.signals.Signal();

		[Inject]
		public ClansMng clans;
		[Inject]
		public UserProxy UserProxy;

		private ClanDataProvider_UsersStatus _data_provider;

		/// <summary>
		/// -1 is used whenever the status is not known: outside a clan, or before the provider data
		/// is validated.
		/// </summary>
		private int _status = -1;

		public UserClanStatusObserver()
		{
		}

		public virtual int status
		{
			get
			{ return this._status; }
		}

		override protected void _destroy()
		{
			// Listeners are cleared before base teardown so no subscriber outlives the behaviour.
			this.STATUS_CHANGED.removeAll();
			base._destroy();
		}

		override protected void _stop()
		{
			if(this._data_provider != null)
			{
				this._data_provider.destroy();
				this._data_provider = null;
			}

			base._stop();
		}

		override protected void _start()
		{
			base._start();

			if(this.clans.stateInfo.inClan)
			{
				this.clans.LEAVED_THE_CLAN.addOnce(this._onLeaveTheClan);
				this._addDataProvider();
			}
			else
			{
				this.clans.JOINED_THE_CLAN.addOnce(this._onJoinTheClan);
			}
		}

		private void _onLeaveTheClan()
		{
			if(this._data_provider != null)
			{
				this._data_provider.destroy();
				this._data_provider = null;
			}
			// The provider is destroyed and status reset before STATUS_CHANGED fires, so listeners
			// see -1.
			this._status = -1;
			this.STATUS_CHANGED.dispatch();
			this.clans.JOINED_THE_CLAN.addOnce(this._onJoinTheClan);
		}

		private void _onJoinTheClan()
		{
			this.clans.LEAVED_THE_CLAN.addOnce(this._onLeaveTheClan);
			this._addDataProvider();
		}

		private void _addDataProvider()
		{
			this._data_provider = this.injector.GetInstance(typeof(ClanDataProvider_UsersStatus)) as ClanDataProvider_UsersStatus;
			this._data_provider.clanId = this.clans.stateInfo.clanId;
			this._data_provider.init();
			// add, not addOnce, so the status follows every later provider update, not just the
			// first.
			this._data_provider.DATA_UPDATED.add(this._dataUpdated);
			this._data_provider.play();
		}

		private void _dataUpdated()
		{
			if(this.clans.stateInfo.inClan)
			{
				// Data that is not yet validated also yields -1, so listeners never read a status
				// taken from unvalidated data.
				if(this._data_provider != null && this._data_provider.data_is_validated)
				{
					int st = this._data_provider.getUserStatus(this.UserProxy.Gid);
					this._status = st;
					this.STATUS_CHANGED.dispatch();
				}
				else
				{
					this._status = -1;
					this.STATUS_CHANGED.dispatch();
				}
			}
			else
			{
				this._status = -1;
				this.STATUS_CHANGED.dispatch();
			}
		}
	}
}
