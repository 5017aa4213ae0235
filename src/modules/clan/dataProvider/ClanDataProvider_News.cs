/*
 * Wraps a clan's ClanData_News, giving the news dictionary and lookups by news id or gid, plus a
 * list form, each null when no data is attached. The data's REMOVED and ADDED signals are relayed
 * with the news id through this provider's REMOVED and ADDED. Each relay is created on first read
 * and hooked to the data then or on a later _addDataSignal call, and _removeDataSignal and
 * _destroy release only relays that exist.
 */
using Brirerix.modules.clan.data;
using org.osflash.signals;
using System;
using System.Collections.Generic;

namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_News : ClanDataProvider_ByData
    {
		public ClanDataProvider_News():base(){}
		#region properties
		public virtual ClanData_News clanData {
			get {return _clanData as ClanData_News;}
		}


		private Signal<int> _REMOVED;
		public virtual Signal<int> REMOVED {
			get { if (_REMOVED == null) {_REMOVED = new Signal<int> (); _addRemovedSgn ();}	return _REMOVED; }
		}

		public virtual Dictionary<int,ClanNews> news {
			get { return clanData?.news; }
		}

		private Signal<int> _ADDED;
		public virtual Signal<int> ADDED {
			get {if (_ADDED == null){ _ADDED = new Signal<int>(); _addAddedSgn (); } return _ADDED; }
		}
		#endregion
		#region override
		protected override Type _targetClass ()
		{
			return typeof(ClanData_News);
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
			// Unhooks only relays that were created, matching the condition used when they were
			// attached.
			if (_REMOVED != null && clanData != null) clanData.REMOVED.remove (_removed);
			if (_ADDED != null && clanData != null) clanData.ADDED.remove (_added);
		}

		protected override void _destroy ()
		{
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
			base._destroy ();
		}
		#endregion
		#region API
		public virtual ClanNews getNews(int newsId){
			return clanData?.getNews (newsId);
		}
		public virtual ClanNews getNewsByGid(int gid){
			// Forwards to the data's getNews_byGid; null without data.
			return clanData?.getNews_byGid (gid);
		}
		public virtual List<ClanNews> newsToVector(){
			// newsToVector is called as a method on the news data here, unlike requestToVector in
			// the help request provider.
			return clanData?.newsToVector ();
		}
		#endregion

		void _addRemovedSgn(){
			if (clanData != null && _REMOVED != null) clanData.REMOVED.add (_removed);
		}

		/// <summary>
		/// Dispatches the news id as received; the null check covers callbacks arriving when the
		/// relay no longer exists.
		/// </summary>
		void _removed(int newsId){
			if (_REMOVED == null)return;
			_REMOVED.dispatch (newsId);
		}

		void _addAddedSgn(){
			if (clanData != null && _ADDED != null) clanData.ADDED.add (_added);
		}

		void _added(int newsId){
			if (_ADDED == null)return;
			_ADDED.dispatch (newsId);
		}
    }
}
