using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.confs;
using Brirerix.items;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// Clan configuration, filled by ClansParserInfo.
	/// </summary>
	public class ClansInfo
	{
		public TriggerInfo activateTrigger;

		public ConditionsGroup initClanConditions;
		public List<ItemPoint> initClanCost;
		public int players_limit;
		public int subadmin_limit;
		public int name_length_max;
		public int name_length_min;
		public int request_sender_limit;
		public int invite_sender_limit;

		public int freeHelps;
		public int request_lifetime;
		public Dictionary<int, ClanHelpCardInfo> helpCards = new Dictionary<int, ClanHelpCardInfo>();

		public Dictionary<int, ClanUserStateInfo> userStates = new Dictionary<int, ClanUserStateInfo>();
		/// <summary>Ranks and statuses under ClanStatusItem uid.</summary>
		public Dictionary<string, ClanStatusInfo> ranks = new Dictionary<string, ClanStatusInfo>();
		public List<ClanFinalAwardInfo> finalAwards = new List<ClanFinalAwardInfo>();
		public List<_ReputationInfo> reputations = new List<_ReputationInfo>();

		/// <summary>Hearts for a party help, by item group; defaultPartyHearts for other groups.</summary>
		public Dictionary<int, int> partyHearts = new Dictionary<int, int>();
		public int defaultPartyHearts;

		/// <summary>
		/// A status of -1 looks up the rank instead; null when unknown.
		/// </summary>
		public virtual ClanStatusInfo getStatusInfo(int status, int rank)
		{
			string uid = status != -1
				? ClanStatusItem.createUid(status, ClanStatusItem.STATUS)
				: ClanStatusItem.createUid(rank, ClanStatusItem.RANK);
			ClanStatusInfo info;
			return ranks.TryGetValue(uid, out info) ? info : null;
		}

		public virtual ClanUserStateInfo getUserState(int id)
		{
			ClanUserStateInfo info;
			return userStates.TryGetValue(id, out info) ? info : null;
		}
	}
}
