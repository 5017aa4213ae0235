/*
 * Fetches one kind of clan data, chosen by dataClass, for clanId. Unless rewrite is set, a record
 * already in ClansDataStore completes the command at once. Otherwise, or when nothing is cached,
 * it starts a ClansDataLoader task and completes with that task's result in clanData.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.infoStore;
using System;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_GetData : AsyncCommand
	{
		[Inject]
		public ClansDataStore store;

		[Inject]
		public ClansDataLoader loader;

		public bool rewrite;
		public int clanId = -1;
		public Type dataClass;
		public ClanData_Base clanData;

		private _DataLoaderTask _dataLoaderTask;

		public ComClan_GetData() : base()
		{ }

		override public void execute()
		{
			base.execute();

			if(rewrite == false)
			{
				clanData = store.getData(clanId, dataClass);
				if(clanData != null)
				{
					_execute_complete();
					return;
				}
			}

			_dataLoaderTask = loader.LoadData(clanId, dataClass);
			_dataLoaderTask.complete.addOnce(_requestComplete);
		}

		override public void reset()
		{
			// Detaching the callback stops a load that finishes after reset from reaching this
			// command.
			if (clanId != -1 && _dataLoaderTask != null)
			{
				_dataLoaderTask.complete.remove(_requestComplete);
				_dataLoaderTask = null;
			}

			base.reset();
		}

		private void _requestComplete(ClanData_Base info)
		{
			if(in_proccess == false)
				return;
			clanData = info;
			_execute_complete();
		}
	}
}
