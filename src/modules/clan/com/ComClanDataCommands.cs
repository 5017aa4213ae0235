/*
 * Provides a base command that runs its body only when the clans manager reports a ready module
 * state, and a parallel command that loads data packs for several clans at once.
 * ComClanReady.execute calls _isValidate first; on failure it completes with an error key, and on
 * success it runs _execute. Subclasses override both methods and chain to the base checks.
 * ComClans_GetDataPack creates one ComClan_GetDataPack per clan id, all sharing its rewrite flag
 * and dataClasses list, and collects each child's result as it finishes.
 */
using Glib.utils.commands;
using Glib.utils;
using Brirerix;

using Glib.commands;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.modules.clan.data;
using Mivotix.Di;
using System.Collections.Generic;
using System;
using Brirerix.modules.clan.dataProvider;
using System.Linq;

namespace Brirerix.modules.clan.com
{
	public class ComClanReady : AsyncCommand
	{
		[Inject]
		public ClansMng clans;

		protected string _errorCode;

		public ComClanReady()
		{
			
		}

		override public void execute()
		{
			base.execute();
			if(!this._isValidate())
			{
				// A subclass may set _errorCode during validation to report a specific failure
				// key; when it stays null, the generic OUT_ERROR is used.
				this._execute_complete(this._errorCode == null ? OUT_ERROR : this._errorCode);
				return;
			}

			this._execute();
		}

		protected virtual bool _isValidate()
		{
			if(this.clans.ModuleState != ModuleStates.Ready)
				return false;

			return true;
		}

		protected virtual void _execute()
		{
			// The default body only finishes successfully. Subclasses replace it with their real
			// work and call _execute_complete when that work ends.
			this._execute_complete();
		}
	}

	public class ComClans_GetDataPack : CommandParallel<global::Glib.utils.commands.Command>
	{
		public List<int> clans_id;
		public bool rewrite;
		public List<ClanDataPack> result;
		public List<Type> dataClasses = new List<Type>();

		public ComClans_GetDataPack()
		{
		}

		override protected void _addCommands()
		{
			base._addCommands();

			// With no data classes or no clan ids, no child is added, so result is never assigned
			// by this command.
			if(this.dataClasses == null || this.dataClasses.Count <= 0)
				return;

			if(this.clans_id == null || this.clans_id.Count <= 0)
				return;

			foreach(int id in this.clans_id)
			{
				ComClan_GetDataPack cmd = new ComClan_GetDataPack();
				cmd.clanId = id;
				cmd.rewrite = this.rewrite;
				// Every child receives the same list instance, not a copy.
				cmd.dataClasses = this.dataClasses;
				this.Add(cmd);
			}
		}

		override protected void _cmdComplete(global::Glib.utils.commands.Command command, int index)
		{
			// The list is created lazily on the first completed child.
			if(this.result == null)
				this.result = new List<ClanDataPack>();

			base._cmdComplete(command, index);

			ComClan_GetDataPack cmd = command as ComClan_GetDataPack;
			// Results are appended in the order children finish, not by their index in clans_id.
			this.result.Add(cmd.result);
		}
	}
}
