/*
 * Keeps the watcher keys for each data object. The first addSub hooks every server push signal
 * once, and each push is routed to the watched objects of the matching type and clan id. Removing
 * the last key drops the object from the table, after which pushes no longer reach it; the push
 * handlers themselves stay attached.
 */
using System;
using System.Collections.Generic;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.subscription
{
	/// <summary>
	/// Clan data that someone watches, with the keys of its watchers. The server's pushes are applied
	/// to the watched data of their clan; data nobody watches is left as it is.
	/// </summary>
	public class ClanDataSubMng
	{
		[Inject]
		public INetBridge_Clans srv;

		/// <summary>
		/// The key set makes a repeated addSub with the same key count once, so one removeSub ends
		/// it.
		/// </summary>
		private Dictionary<ClanData_Base, HashSet<string>> _subs = new Dictionary<ClanData_Base, HashSet<string>>();
		private bool _listening;

		public virtual void addSub(string key, ClanData_Base data)
		{
			if (data == null)
				return;
			HashSet<string> keys;
			if (!_subs.TryGetValue(data, out keys))
				_subs[data] = keys = new HashSet<string>();
			keys.Add(key);
			// Called on every add, but only the first call attaches handlers.
			_listen();
		}

		/// <summary>An unknown key or data is ignored.</summary>
		public virtual void removeSub(string key, ClanData_Base data)
		{
			HashSet<string> keys;
			if (data == null || !_subs.TryGetValue(data, out keys))
				return;
			keys.Remove(key);
			if (keys.Count == 0)
				_subs.Remove(data);
		}

		private void _apply<T>(int clanId, Action<T> action) where T : ClanData_Base
		{
			// Iterates a copy of the keys, so an action that adds or removes a sub does not break
			// the loop.
			foreach (ClanData_Base data in new List<ClanData_Base>(_subs.Keys))
			{
				T target = data as T;
				// The cast filters by data class; e.g. a news push for clan 5 reaches only
				// ClanData_News objects whose clanId is 5.
				if (target != null && target.clanId == clanId)
					action(target);
			}
		}

		private void _listen()
		{
			if (_listening)
				return;
			// Set before attaching so this runs once; nothing here ever detaches these handlers.
			_listening = true;
			srv.NewsAddedClb.add((clanId, news) => _apply<ClanData_News>(clanId, d => d.addNews(news)));
			srv.NewsRemovedClb.add((clanId, id) => _apply<ClanData_News>(clanId, d => d.removeNews(id)));
			srv.InvitesAddedClb.add((clanId, invite) => _apply<ClanData_Invites>(clanId, d => d.addInvite(invite)));
			srv.InvitesRemovedClb.add((clanId, id) => _apply<ClanData_Invites>(clanId, d => d.removeInvite(id)));
			srv.RequestsAddedClb.add((clanId, request) => _apply<ClanData_Request>(clanId, d => d.addRequest(request)));
			srv.RequestsRemovedClb.add((clanId, id) => _apply<ClanData_Request>(clanId, d => d.removeRequest(id)));
			srv.StatesAddedClb.add((clanId, state) => _apply<ClanData_UserState>(clanId, d => d.updateState(state)));
			srv.StatesRemovedClb.add((clanId, state) => _apply<ClanData_UserState>(clanId, d => d.removeState(state)));
			srv.StatusChangedClb.add((clanId, status) => _apply<ClanData_UserStatus>(clanId, d => d.updateStatus(status)));
			srv.TransitionAddedClb.add((clanId, t) => _apply<ClanData_UserStatus>(clanId, d => d.addTransition(t)));
			srv.TransitionRemovedClb.add((clanId, t) => _apply<ClanData_UserStatus>(clanId, d => d.removeTransition(t)));
			srv.UsersAddedClb.add((clanId, user) => _apply<ClanData_Users>(clanId, d => d.addUser(user)));
			srv.UsersRemovedClb.add((clanId, gid) => _apply<ClanData_Users>(clanId, d => d.removeUser(gid)));
			srv.UsersRankChangedClb.add((clanId, gid, rank) => _apply<ClanData_Users>(clanId, d => d.setRank(gid, rank)));
			srv.HelpRequestsAddedClb.add((clanId, request) => _apply<ClanData_HelpRequests>(clanId, d => d.addRequest(request)));
			srv.HelpRequestsRemovedClb.add((clanId, id) => _apply<ClanData_HelpRequests>(clanId, d => d.removeRequest(id)));
			// Description and conditions pushes carry the whole object and take the clan id from
			// it.
			srv.DescriptionChangeClb.add(desc => _apply<ClanData_Description>(desc.clanId, d => d.updateData(desc)));
			srv.ConditionsChangeClb.add(cond => _apply<ClanData_Conditions>(cond.clanId, d => d.updateData(cond)));
		}
	}
}
