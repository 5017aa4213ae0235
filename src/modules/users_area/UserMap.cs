/*
 * Stores tagged UserItem records under three indexes (a list, a map by gid and a map by Pid.Key),
 * so a user known by either id can be found. Items enter the store only through addTags_byItem
 * with a non-empty tag set. The gid and sid update methods fill in the second id of items already
 * stored and index them under it. getItems filters the list by tags. changed_item fires when one
 * item's tags really change; changed_list fires when a single add creates a new item with
 * needSignal set, or after a bulk add.
 */
using System;
using System.Collections.Generic;

using Mivotix.Di;

using org.osflash.signals;

using Brirerix.model.account;
using Brirerix.modules.users_area.data;

using Glib.utils;
using Brirerix.modules.playerInfo;

namespace Brirerix.modules.users_area
{
	public class UserMap
	{
		[Inject] public IInjector injector;

		private Dictionary<int, UserItem> _store_byGid = new Dictionary<int, UserItem> ();

		private Dictionary<string, UserItem> _store_bySid = new Dictionary<string, UserItem> ();

		private List<UserItem> _store_list = new List<UserItem> ();

		public Signal changed_list = new Signal ();

		public Signal<UserItem> changed_item = new Signal<UserItem> ();


		public UserMap ()
		{
		}


		/// <summary>
		/// For each pid whose sid is already stored, copies pid.Gid onto the item and indexes it by
		/// that gid; unknown sids are ignored.
		/// </summary>
		public virtual void updateGids_bySids (List<Pid> sids)
		{
			if (sids == null || sids.Count == 0) return;

			foreach (Pid pid in sids) {
				UserItem userItem = getItem_bySid (pid);
				if (userItem != null) {
					userItem.setGid (pid.Gid);
					_store_byGid[userItem.gid] = userItem;
				}
			}
		}

		/// <summary>
		/// Mirror of updateGids_bySids: finds items by pid.Gid and records the pid as their sid.
		/// </summary>
		public virtual void updateSids_byGids (List<Pid> sids)
		{
			if (sids == null || sids.Count == 0) return;
			
			foreach (Pid pid in sids) {
				UserItem userItem = getItem_byGid (pid.Gid);
				if (userItem != null) {
					userItem.setSid (pid);
					_store_bySid[userItem.Pid.Key] = userItem;
				}
			}
		}


		public virtual void addTags_byItem (UserItem item, string[] tags = null)
		{
			if (item == null) return;
			if (tags == null || tags.Length == 0) return;

			// IndexOf keeps the same item from entering the list twice.
			if (_store_list.IndexOf (item) == -1) {
				_store_list.Add (item);
			}

			// The first item stored under a gid or sid key keeps it; a later item with the same
			// key stays only in the list.
			if (item.hasGid && !_store_byGid.ContainsKey (item.gid)) {
				_store_byGid[item.gid] = item;
			}

			if (item.hasSid && !_store_bySid.ContainsKey (item.Pid.Key)) {
				_store_bySid[item.Pid.Key] = item;
			}

			bool wasTagAdd = item.addTags (tags);
			if (wasTagAdd) {
				changed_item.dispatch (item);
			}
		}

		public virtual void addTags_byGid (int gid, string[] tags = null, bool needSignal = false)
		{
			UserItem item = getItem_byGid (gid);
			// A new item is created only when the gid is unknown; for a known item needSignal is
			// dropped because list membership does not change. With empty tags a new item is not
			// stored, since addTags_byItem returns first.
			if (item == null)	{

				item = new UserItem();
				item.init_byGid(gid);
			}
			else {
				needSignal = false;
			}

			addTags_byItem (item, tags);

			if (needSignal) {
				changed_list.dispatch ();
			}
		}

		public virtual void addTags_bySid (Pid pid, string[] tags = null, bool needSignal = false)
		{
			UserItem item = getItem_bySid (pid);
			if (item == null)	{
				
				item = new UserItem();
				item.init_bySid(pid);
			}
			else {
				needSignal = false;
			}

			addTags_byItem (item, tags);
			
			if (needSignal) {
				changed_list.dispatch ();
			}
		}

		public virtual void addTags_byGids (List<int> gids, string[] tags = null)
		{
			if (tags == null || tags.Length == 0) return;
			if (gids == null || gids.Count == 0) return;

			foreach (int gid in gids) {
				addTags_byGid (gid, tags, false);
			}

			// Dispatches once after the loop, even if every gid was already known.
			changed_list.dispatch ();
		}

		public virtual void addTags_bySids (List<Pid> sids, string[] tags = null)
		{
			if (tags == null || tags.Length == 0) return;
			if (sids == null || sids.Count == 0) return;

			foreach (Pid pid in sids) {
				addTags_bySid (pid, tags, false);
			}

			changed_list.dispatch ();
		}


		public virtual void removeTags_byItem (UserItem item, string[] tags = null)
		{
			if (item == null) return;
			if (tags == null || tags.Length == 0) return;

			bool wasTagRemove = item.removeTags (tags);
			if (wasTagRemove) {
				changed_item.dispatch (item);
			}
		}

		public virtual void removeTags_byGid (int gid, string[] tags = null)
		{
			removeTags_byItem (getItem_byGid (gid), tags);
		}

		public virtual void removeTags_bySid (Pid pid, string[] tags = null)
		{
			removeTags_byItem (getItem_bySid (pid), tags);
		}

		public virtual void removeTags_byGids (List<int> gids, string[] tags = null)
		{
			if (tags == null || tags.Length == 0) return;
			if (gids == null || gids.Count == 0) return;
			
			foreach (int gid in gids) {
				removeTags_byGid(gid, tags);
			}
		}

		public virtual void removeTags_bySids (List<Pid> sids, string[] tags = null)
		{
			if (tags == null || tags.Length == 0) return;
			if (sids == null || sids.Count == 0) return;
			
			foreach (Pid pid in sids) {
				removeTags_bySid(pid, tags);
			}
		}


		public virtual UserItem getItem_byGid (int gid)
		{
			return _store_byGid.Get (gid);
		}

		public virtual UserItem getItem_bySid (Pid pid)
		{
			return (pid != null)	? 
				_store_bySid.Get (pid.Key)	: 
					null;
		}

		public virtual List<UserItem> getItems (string[] acceptTags, string[] declineTags = null)
		{
			if (acceptTags == null || acceptTags.Length == 0) {
				throw new ArgumentException ("empty acceptTags!");
			}

			List<UserItem> items = new List<UserItem> ();

			// Keeps list order; an item passes when it has any accept tag and no decline tag, and
			// a null or empty declineTags excludes nothing.
			foreach (UserItem item in _store_list) {
				if (item != null && item.hasSomeTag (acceptTags) && !item.hasSomeTag (declineTags)) {
					items.Add (item);
				}
			}

			return items;
		}
	}
}
