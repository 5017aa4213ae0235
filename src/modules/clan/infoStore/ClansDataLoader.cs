/*
 * Starts one server request, or the reputation command, for each clan id and data class pair, and
 * hands the same pending task to any caller asking for that pair before it ends. On completion the
 * task leaves the pending table and the result goes through the store, so listeners get the stored
 * object rather than the fresh copy.
 */
using System;
using System.Collections.Generic;
using Brirerix.modules.clan.com;
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.infoStore
{
	/// <summary>
	/// Loads a clan's data class from the server and keeps it in the store. Loads of the same data
	/// still running are shared, so each is asked for once.
	/// </summary>
	public class ClansDataLoader
	{
		[Inject]
		public INetBridge_Clans srv;

		[Inject]
		public ClansDataStore store;

		[Inject]
		public IInjector injector;

		private Dictionary<string, _DataLoaderTask> _tasks = new Dictionary<string, _DataLoaderTask>();

		public virtual _DataLoaderTask LoadData(int clanId, Type dataClass)
		{
			// Same key shape as the store uses, e.g. clan 7 and ClanData_Users give "7/" followed
			// by that class's full name.
			string key = clanId + "/" + dataClass.FullName;
			_DataLoaderTask task;
			if (_tasks.TryGetValue(key, out task))
				return task;
			task = new _DataLoaderTask { clanId = clanId, dataClass = dataClass };
			// Registered before the request starts, so a reply that arrives during the call still
			// finds and removes this entry.
			_tasks[key] = task;
			Action<ClanData_Base> done = data => _complete(key, task, data);

			if (dataClass == typeof(ClanData_Description))
				srv.DescriptionGetData(new List<int> { clanId }).addOnce(list => done(list == null ? null : list.Find(d => d.clanId == clanId)));
			else if (dataClass == typeof(ClanData_Conditions))
				srv.ConditionsGetData(clanId).addOnce(d => done(d));
			else if (dataClass == typeof(ClanData_Users))
				srv.UsersGetData(clanId).addOnce(d => done(d));
			else if (dataClass == typeof(ClanData_UserStatus))
				srv.PlayersStatusGetData(clanId).addOnce(d => done(d));
			else if (dataClass == typeof(ClanData_UserState))
				srv.PlayersStateGetData(clanId).addOnce(d => done(d));
			else if (dataClass == typeof(ClanData_Invites))
				srv.InvitesGetData(clanId).addOnce(d => done(d));
			else if (dataClass == typeof(ClanData_Request))
				srv.RequestsGetData(clanId).addOnce(d => done(d));
			else if (dataClass == typeof(ClanData_Hearts))
				srv.HeartsGetData(clanId).addOnce(d => done(d));
			else if (dataClass == typeof(ClanData_HelpRequests))
				srv.HelpRequestsGetData(clanId).addOnce(d => done(d));
			else if (dataClass == typeof(ClanData_News))
				srv.NewsGetData(clanId).addOnce(d => done(d));
			else if (dataClass == typeof(ClanData_Reputation))
			{
				// Reputation is counted here from the members' reputations.
				ComClan_InitClanReputation com = injector.GetInstance<ComClan_InitClanReputation>();
				com.clanId = clanId;
				// The value on the command's output signal is ignored; the result is read from
				// com.clanData.
				com.Out.addOnce(k => done(com.clanData));
				com.execute();
			}
			else
				throw new ArgumentException("Unknown clan data class: " + dataClass);
			return task;
		}

		private void _complete(string key, _DataLoaderTask task, ClanData_Base data)
		{
			// Removed before dispatch, so a listener that asks again starts a new load instead of
			// getting this finished task.
			_tasks.Remove(key);
			// A failed load stays null; otherwise store.add may return an earlier object updated
			// in place.
			task.complete.dispatch(data == null ? null : store.add(data));
		}
	}
}
