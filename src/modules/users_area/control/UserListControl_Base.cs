/*
 * Base for a user list identified by a list key: holds the current list, a lazily created change
 * signal and a shared set of sort comparers. Subclasses fill _list and call _changed. sortedList
 * returns a sorted copy, by level unless another known key is given.
 */
using System;
using System.Collections.Generic;
using Glib.utils;

using Mivotix.Di;

using org.osflash.signals;

using Brirerix.modules.users_area.data;
using Brirerix.modules.playerInfo;
using Brirerix.modules.playerInfo.info;
using Brirerix.utils;

namespace Brirerix.modules.users_area.control
{
	public class UserListControl_Base
	{
		/// <summary>
		/// Static, so it is built once by the first init and shared, with that instance's
		/// playerInfoMng, by every control.
		/// </summary>
		static private Dictionary<string, IComparer<UserItem>> sortFunc = null;

		/// <summary>
		/// Orders by level, highest first; a null item or one without gid counts as -1 and sinks,
		/// e.g. levels 5, none, 12 become 12, 5, none.
		/// </summary>
		private class ComparatorLevel : IComparer<UserItem>
		{
			public PlayerInfoMng playerInfoMng;

			public int Compare (UserItem a, UserItem b)
			{
				int levelA = (a != null && a.hasGid)	? 
					(playerInfoMng.getInfo (a.gid, "public") as PlayerInfo_Public).level	: -1;

				int levelB = (b != null && b.hasGid)	? 
					(playerInfoMng.getInfo (b.gid, "public") as PlayerInfo_Public).level	: -1;

				if (levelA > levelB) return -1;
				if (levelA < levelB) return 1;

				return 0;
			}
		}


		private const string FUNC_LEVEL = "level";


		[Inject] public UserMap map;
		[Inject] public PlayerInfoMng playerInfoMng;

		protected List<UserItem> _list = new List<UserItem>();
		protected Signal _changeSgn;
		private string _key;


		public UserListControl_Base ()
		{
		}


		public virtual int listCount
		{
			get { return _list.Count; }
		}

		public virtual string key
		{
			get { return _key; }
		}

		public virtual Signal changeSgn
		{
			get { return _changeSgn != null ? _changeSgn : _changeSgn = new Signal (); }
		}


		public virtual void init (string key)
		{
			_initSortFunc ();

			_key = key;
		}

		private void _initSortFunc ()
		{
			if (sortFunc != null) return;

			sortFunc = new Dictionary<string, IComparer<UserItem>> ();

			ComparatorLevel sort_byLevel = new ComparatorLevel ();
			sort_byLevel.playerInfoMng = playerInfoMng;
			sortFunc[FUNC_LEVEL] = sort_byLevel;
		}

		public virtual void activate ()
		{
		}

		public virtual List<UserItem> sortedList (string sortKey)
		{
			// Sorts a copy so _list keeps its order; an unknown key returns the copy unsorted.
			// sortFunc exists only after some init has run.
			List<UserItem> list = new List<UserItem> (_list);
			if (sortFunc.ContainsKey(sortKey)) {
				list.Sort (sortFunc.Get (sortKey));
			}
			return list;
		}

		public List<UserItem> sortedList ()
		{
			return sortedList(FUNC_LEVEL);
		}

		protected virtual void _changed ()
		{
			// No dispatch happens until something has read changeSgn.
			if (_changeSgn != null) {
				_changeSgn.dispatch ();
			}
		}

		public virtual void destroy ()
		{
			if (_changeSgn != null) {
				_changeSgn.removeAll ();
				_changeSgn = null;
			}
		}
	}
}
