/*
 * Wraps a clan's ClanData_Invites, giving the invites dictionary, an invite count and lookups by
 * invite id or gid, each yielding null or 0 when no data is attached. The data's removedSgn and
 * addedSgn are relayed with the invite id through REMOVED and ADDED, each created on first read
 * and hooked to the data then or on a later _addDataSignal call. _removeDataSignal and _destroy
 * release only the relays that exist.
 */
using Brirerix.modules.clan.data;
using org.osflash.signals;
using System;
using System.Collections.Generic;

namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_Invites : ClanDataProvider_ByData
    {
		public ClanDataProvider_Invites ():base(){}


		#region properties
		public virtual ClanData_Invites clanData {
			get {return _clanData as ClanData_Invites;}
		}


		private Signal<int> _REMOVED;

		public virtual Signal<int> REMOVED {
			get { if (_REMOVED == null) {_REMOVED = new Signal<int> (); _addRemovedSgn ();}	return _REMOVED; }
		}

		public virtual Dictionary<int,ClanInvite> invites {
			get { return clanData?.invites; }
		}

		public virtual int invitesCount {
			// The data's count is cast to int here; without data the count is 0.
			get { return clanData == null ? 0 : (int)clanData.invitesCount; }
		}

		private Signal<int> _ADDED;
		public virtual Signal<int> ADDED {
			get {if (_ADDED == null){ _ADDED = new Signal<int>(); _addAddedSgn (); } return _ADDED; }
		}
		#endregion
		#region override
		protected override Type _targetClass ()
		{
			return typeof(ClanData_Invites);
		}

		protected override void _addDataSignal ()
		{
			base._addDataSignal ();
			_addRemovedSgn ();
			_addAddedSgn ();
		}

		protected override void _removeDataSignal ()
		{
			base._removeDataSignal ();
			// The data signals here are removedSgn and addedSgn, not the REMOVED and ADDED names
			// used by the news and help request data.
			if (_REMOVED != null && clanData != null) clanData.removedSgn.remove (_removed);
			if (_ADDED != null && clanData != null) clanData.addedSgn.remove (_added);
		}

		protected override void _destroy ()
		{
			if (_REMOVED != null){
				// With no data object the unhook is skipped, but the relay is still cleared and
				// nulled.
				clanData?.removedSgn.remove (_removed);
				_REMOVED.removeAll ();
				_REMOVED = null;
			}
			if (_ADDED != null){
				if (clanData != null) clanData.addedSgn.remove (_added);
				_ADDED.removeAll ();
				_ADDED = null;
			}
			base._destroy ();
		}
		#endregion
		public virtual ClanInvite getInvite(int inviteId){
			return clanData?.getInvite (inviteId);
		}
		public virtual ClanInvite getInviteByGid(int gid){
			return clanData?.getInviteByGid(gid);
		}

		void _addRemovedSgn(){
			if (clanData != null && _REMOVED != null) clanData.removedSgn.add (_removed);
		}

		void _removed(int inviteId){
			if (_REMOVED == null)return;
			_REMOVED.dispatch (inviteId);
		}

		void _addAddedSgn(){
			if (clanData != null && _ADDED != null) clanData.addedSgn.add (_added);
		}

		void _added(int inviteId){
			if (_ADDED == null)	return;
			_ADDED.dispatch (inviteId);
		}
    }
}
