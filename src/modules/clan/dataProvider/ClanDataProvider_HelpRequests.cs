/*
 * Wraps a clan's ClanData_HelpRequests: lookups by request id, gid, item and type are forwarded to
 * the data object and give null when no data is attached. The data's REMOVED, ADDED, STATE_UPDATED
 * and HELPED signals are relayed with their int request id through four same-named signals of this
 * provider. Each relay is made on first read of its property and hooked to the data then or on a
 * later _addDataSignal call, so only relays someone has asked for keep handlers on the data
 * object; _removeDataSignal and _destroy release exactly those.
 */
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.items;
using System.Collections.Generic;
using System;
using org.osflash.signals;
namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_HelpRequests : ClanDataProvider_ByData
    {
		public ClanDataProvider_HelpRequests ()
		{
		}
		#region properties
		public virtual ClanData_HelpRequests clanData {
			get {return _clanData as ClanData_HelpRequests;}
		}


		private Signal<int> _REMOVED;
		public virtual Signal<int> REMOVED {
			get { if (_REMOVED == null) {_REMOVED = new Signal<int>(); _addRemovedSgn ();}	return _REMOVED; }
		}

		public virtual Dictionary<int,ClanHelpRequest_Base> requests {
			// Null, not an empty dictionary, when no data is attached, so callers must check
			// before iterating.
			get { return clanData != null ? clanData.requests : null; }
		}

		private Signal<int> _ADDED;
		public virtual Signal<int> ADDED {
			get {if (_ADDED == null){ _ADDED = new Signal<int>(); _addAddedSgn (); } return _ADDED; }
		}

		private Signal<int> _STATE_UPDATED;
		public virtual Signal<int> STATE_UPDATED {
			get {if (_STATE_UPDATED == null) {_STATE_UPDATED = new Signal<int>();	_addStateUpdateSgn (); }return _STATE_UPDATED;}}

		private Signal<int> _HELPED;
        public virtual Signal<int> HELPED
		{
			get { if (_HELPED == null) { _HELPED = new Signal<int>(); _addHelpedSgn(); } return _HELPED; }
		}
		#endregion
		//==================================OVERRIDDEN==========================================
		protected override Type _targetClass ()
		{
			return typeof(ClanData_HelpRequests);
		}

		protected override void _addDataSignal ()
		{
			// All four hook-ups are tried; each one subscribes only if its outer signal already
			// exists.
			base._addDataSignal ();
			_addRemovedSgn ();
			_addAddedSgn ();
			_addStateUpdateSgn ();
			_addHelpedSgn ();
		}

		protected override void _removeDataSignal ()
		{
			base._removeDataSignal ();
			if (_REMOVED != null && clanData != null) clanData.REMOVED.remove (_removed);
			if (_ADDED != null && clanData != null) clanData.ADDED.remove (_added);
			if (_STATE_UPDATED != null && clanData != null) clanData.STATE_UPDATED.remove (_stateUpdated);
			if (_HELPED != null && clanData != null) clanData.HELPED.remove (_helped);
		}

		protected override void _destroy ()
		{
			// Each created relay is unhooked from the data, has its listeners cleared and is
			// nulled before the base destroys.
			if (_REMOVED != null){
				if (clanData != null) clanData.REMOVED.remove (_removed);
				_REMOVED.removeAll ();
				_REMOVED = null;
			}
			if (_ADDED != null){
				if (clanData != null) clanData.ADDED.remove (_added);
				_ADDED.removeAll ();
				_ADDED = null;
			}
			if (_STATE_UPDATED != null){
				if (clanData != null) clanData.STATE_UPDATED.remove (_stateUpdated);
				_STATE_UPDATED.removeAll ();
				_STATE_UPDATED = null;
			}
			if (_HELPED != null){
				if (clanData != null) clanData.HELPED.remove (_helped);
				_HELPED.removeAll ();
				_HELPED = null;
			}
			base._destroy ();
		}
		//==================================API==========================================

		public virtual ClanHelpRequest_Base getRequest(int requestId){
			return clanData?.getRequest (requestId);
		}

		public virtual ClanHelpRequest_Base getRequestByItem(ItemPoint item, int  type){
			return clanData?.getRequestByItem (item, type);
		}

		public virtual ClanHelpRequest_Base getRequestByGidAndItem(int gid, ItemPoint item, int type){
			// Finds the request for this gid and type first, then keeps it only if its item
			// matches the given one under itemEquals with false as second argument; a gid match
			// with a different item gives null.
			ClanHelpRequest_Base req = getRequestByGid (gid, type);
			if (req != null && req.item.itemEquals (item,false))return req;
			else return null;
		}

		public virtual ClanHelpRequest_Base getRequestByGid(int gid,int type){
			return clanData?.getRequestByGid (gid, type);
		}

		public virtual List<ClanHelpRequest_Base> requestsToVector() {
			// Reads the data's requestToVector property; null without data.
			return clanData?.requestToVector;
		}


		void _addRemovedSgn(){
			if (clanData != null && _REMOVED != null) clanData.REMOVED.add (_removed);
		}

		/// <summary>
		/// Passes the request id through unchanged, so id 17 from the data's REMOVED reaches
		/// REMOVED listeners as 17.
		/// </summary>
		void _removed(int requestId){
			if (_REMOVED != null) _REMOVED.dispatch (requestId);
		}

		void _addAddedSgn(){
			if (clanData != null && _ADDED != null) clanData.ADDED.add (_added);
		}

		void _added(int requestId){
			if (_ADDED != null) _ADDED.dispatch (requestId);
		}

		void _addStateUpdateSgn(){
			if (clanData != null && _STATE_UPDATED != null) clanData.STATE_UPDATED.add (_stateUpdated);
		}

		void _stateUpdated(int requestId){
			if (_STATE_UPDATED != null) _STATE_UPDATED.dispatch (requestId);
		}

		void _addHelpedSgn(){
			if (clanData != null && _HELPED != null) clanData.HELPED.add (_helped);
		}

		void _helped(int requestId){
			if (_HELPED != null) _HELPED.dispatch (requestId);
		}
    }
}
