/*
 * Collects pending clan heart awards from the server. It ends with the key "fail" when the clan
 * module isn't Ready or stateInfo.hearts.awards is null. Otherwise it registers a main-mod task
 * and calls HeartsGetAwards. On reply it removes the task, processes the returned awards and
 * clears hearts.awards, which lifts the block checked by the help-request commands.
 */
using Glib.utils.commands;
using Brirerix.items;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_HeartsGetAwards : AsyncCommand
	{
		[Inject]
		public ClansMng clans;
		[Inject]
		public INetBridge_Clans srv;
		[Inject]
		public IMainModMng mainMod;
		[Inject]
		public IResourceCmds ResourceCmds;

		public List<ItemPoint> awards;

		public ComClan_HeartsGetAwards() : base()
		{ }

		override public void execute()
		{
			base.execute();
            if(clans.ModuleState != ModuleStates.Ready)
            {
                _execute_complete("fail");
                return;
            }

			if(clans.stateInfo.hearts.awards == null)
			{
				_execute_complete("fail");
				return;
			}

			mainMod.addTask(true, "ComClan_HeartsGetAwards");
			srv.HeartsGetAwards().addOnce(_getAwards);
		}

		private void _getAwards(int uid, List<ItemPoint> awards)
		{
			mainMod.removeTask("ComClan_HeartsGetAwards");
			this.awards = awards;
			if (awards != null)
			{
				ResourceCmds.Process(awards, false);
			}
			// The field is cleared even when the reply carries no awards.
			clans.stateInfo.hearts.awards = null;
			_execute_complete();
		}
	}
}
