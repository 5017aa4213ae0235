using System;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.modules.party.data;

namespace Brirerix.modules.clan.utils
{
	public class ClanHelpsUtils
	{
		/// <summary>
		/// A type byte picks the request class, which then reads its own fields.
		/// </summary>
		public static ClanHelpRequest_Base fromBuffer(ByteArray buffer)
		{
			int type = buffer.ReadByte();
			ClanHelpRequest_Base request;
			switch (type)
			{
				case ClanHelpsType.ACADEMY:
					request = new ClanHelpRequest_Academy();
					break;
				case ClanHelpsType.PARTY:
					request = new ClanHelpRequest_Party();
					break;
				default:
					throw new ArgumentException("Unknown help request type! type=" + type);
			}
			request.fromBuffer(buffer);
			return request;
		}

		/// <summary>
		/// One party help request per order: only in a clan, with an order running, and not for the
		/// order a request was already made for.
		/// </summary>
		public static bool canSetPartyRequest(ClansStateInfo clanState, PartyInfo partyState)
		{
			if (clanState == null || partyState == null || !clanState.inClan)
				return false;
			if (partyState.state != PartyStates.IN_ORDER)
				return false;
			return clanState.helpsInfo.partyTimestamp != partyState.timestampState;
		}
	}
}
