/*
 * Asks the server for clan ids filtered by clan type and a name substring, and returns them in
 * clanIds.
 */
using Glib.utils.commands;
using Brirerix.net.bridge;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_GetClans : ComClanReady
	{
		[Inject]
		public INetBridge_Clans srv;

		public int clanType = -1;
		public string nameSubstring;

		public List<int> clanIds;

		public ComClan_GetClans() : base()
		{ }

		override protected void _execute()
		{
			if(nameSubstring != null)
			{
				// The substring is lowercased and trimmed before sending, so " Wolf " becomes
				// "wolf"; a null substring is sent as null.
				nameSubstring = nameSubstring.ToLower();
				nameSubstring = nameSubstring.Trim();
			}
			srv.GetClansList(clanType, nameSubstring).addOnce(_complete);
		}

		private void _complete(List<int> clanIds)
		{
            if(in_proccess == false)
                return;

			this.clanIds = clanIds;
			_execute_complete();
		}
	}
}
