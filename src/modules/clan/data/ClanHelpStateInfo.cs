using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// Free helps used in the current period and the state of the player's own help request.
	/// </summary>
	public class ClanHelpStateInfo
	{
		/// <summary>Fired when requestState changes.</summary>
		public Signal REQUEST_STATE_UPDATE = new Signal();

		public int uid;
		public int helpsCount;
		public int timestampUpdate;
		public int requestTimestamp;
		public int partyTimestamp;

		private int _requestState;

		public virtual int requestState
		{
			get { return _requestState; }
			set
			{
				if (_requestState == value)
					return;
				_requestState = value;
				REQUEST_STATE_UPDATE.dispatch();
			}
		}
	}
}
