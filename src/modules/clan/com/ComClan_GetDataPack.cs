/*
 * Runs one ComClan_GetData per type in dataClasses in parallel, all with the same clanId and
 * rewrite flag. Each child's clanData is added to result as that child completes.
 */
using Glib.commands;
using Glib.utils.commands;
using Brirerix.modules.clan.data;
using System;
using System.Collections.Generic;

namespace Brirerix.modules.clan.com
{
	public class ComClan_GetDataPack : CommandParallel<Command>
	{
		public int clanId = -1;
		public List<Type> dataClasses = new List<Type>();
		public ClanDataPack result;

		public bool rewrite;

		public ComClan_GetDataPack() : base()
		{ }

		override protected void _addCommands()
		{
			base._addCommands();
			// result is rebuilt on every run, so data from an earlier run is not carried over; a
			// null or empty dataClasses adds no child commands.
			result = new ClanDataPack();
			result.clanId = clanId;
			if (dataClasses != null && dataClasses.Count > 0)
			{
				for (int i = 0; i < dataClasses.Count; i++)
				{
					ComClan_GetData com = new ComClan_GetData();
					com.clanId = clanId;
					com.rewrite = rewrite;
					com.dataClass = dataClasses[i];
					Add(com);
				}
			}
		}

		override protected void _cmdComplete(Command command, int index)
		{
			base._cmdComplete(command, index);
			ComClan_GetData _command = command as ComClan_GetData;

			result.addData(_command.clanData);
		}
	}
}
