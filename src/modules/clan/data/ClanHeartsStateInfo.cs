using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// The clan hearts period: its uid, state and end time, and the award still to collect.
	/// </summary>
	public class ClanHeartsStateInfo
	{
		/// <summary>Fired when a new period begins.</summary>
		public Signal CHANGE_PERIOD = new Signal();

		public int uid;
		public int state;
		public int timestamp;
		public int playerHearts;
		public ClanHeartsAward awards;

		public virtual void updateCurrentPeriod(int uid)
		{
			if (this.uid == uid)
				return;
			this.uid = uid;
			CHANGE_PERIOD.dispatch();
		}
	}
}
