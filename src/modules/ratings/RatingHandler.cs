/*
 * Tracks one rating: the local player's current value and the server's top list with per-player
 * info. init waits until the player's rating info is available, brings the stored rating up to the
 * real store count, then follows every processed item. getTop_Gids fetches the top gids once and
 * caches them, drops the local player, signals getTopSgn and then runs getTop_Items. getTop_Items
 * loads the players' info once, records the lowest rating, adds the local player if they qualify,
 * sorts, assigns places and signals getTopInfoSgn. Callbacks are attached with addOnce, so each
 * one fires for a single result only.
 */
using System;
using System.Collections.Generic;

using org.osflash.signals;
using Mivotix.Di;

using Brirerix;
using Brirerix.comps;
using Brirerix.confs;
using Brirerix.confs.ratings;
using Brirerix.items;
using Brirerix.modules.playerInfo;
using Brirerix.modules.playerInfo.info;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Brirerix.model.proxy;
using Brirerix.modules.resource;

namespace Brirerix.modules.ratings {

	public class RatingHandler {

		[Inject]
		public SignalMng          signals;
		[Inject]
		public PlayerInfoMng      playerInfo;
		[Inject]
		public INetBridge_PlayerInfo     srv;
		[Inject]
		public UserProxy          UserProxy;
		[Inject]
		public IServerTime        time;
		[Inject]
		public ResourceProxy      resource;
		[Inject]
		public ResourceSignals    resourceSignals;




		private int                     _updateTimestamp;
		private RatingsInfo             _info;

		private List<int>               _top;
		private List<RatingItem>        _topInfo;
		private PlayerInfoItems         _loader;

		private Signal<List<int>>       _getTopSgn;
		private Signal<List<RatingItem>>       _getTopInfoSgn;
		/// <summary>
		/// -1 means the top info is not loaded yet. After loading it holds the lowest rating among
		/// the loaded players, which is the bar the local player must reach.
		/// </summary>
		private int                     _minRating = -1;

		public virtual Signal<List<int>> getTopSgn {
			get {
				if (_getTopSgn == null) {
					_getTopSgn = new Signal<List<int>>();
				}
				return _getTopSgn;
			}
		}

		public virtual Signal<List<RatingItem>> getTopInfoSgn {
			get {
				if (_getTopInfoSgn == null) {
					_getTopInfoSgn = new Signal<List<RatingItem>>();
				}
				return _getTopInfoSgn;
			}
		}

		
		
		/// <summary>
		/// Reads _info directly, so init must have run first.
		/// </summary>
		public virtual bool hasClientInfo {
			get {
				return playerInfo.hasInfo(UserProxy.Gid, _info.key);
			}
		}

		public virtual PlayerInfo_Rating clientInfo {
			get {
				return playerInfo.getInfo(UserProxy.Gid, info.key) as PlayerInfo_Rating;
			}
		}

		public virtual ItemPoint current_item {
			get {
				return resource.RealStore.GetItem(info.target_item, false);
			}
		}
		
		private bool _needUpdate {
			get {
				return _top == null;
			}
		}
		

		
		public virtual RatingsInfo info {
			get {
				return _info;
			}
		}
		
		public virtual string key {
			get {
				return _info.key;
			}
		}
		
		

		/// <summary>
		/// If the rating info has not arrived yet, syncing waits for its first update.
		/// </summary>
		public virtual void init(RatingsInfo info) {
			_info = info;

			if (this.clientInfo.hasInfo) {
				_updateClients();
			} else {
				this.clientInfo.updatedSgn.addOnce(this._updateClients);
			}
		}

		private void _updateClients() {
			// if actual < real then actualize it 
			if (clientInfo.rating < resource.RealStore.GetCount(_info.target_item)) {
				_onProcessed(resource.RealStore.GetItem(_info.target_item, false));
			}
			resourceSignals.PROCESS_ITEM.add(_onProcessed);
		}

		/// <summary>
		/// Other items are ignored. For the rating's target item the client rating becomes the item
		/// count, which may also admit the player into an already loaded top.
		/// </summary>
		private void _onProcessed(ItemPoint item) {
			if (item.itemEquals(_info.target_item, false) == false) {
				return;
			}

			// update client info
			if (this.hasClientInfo) {
				this.clientInfo.rating = item.count;

				this._addClientToTop();
			}
		}



		private void _addClientToTop() {
			// Skips the add until the top and its info are loaded, when the rating is below the
			// lowest loaded rating, or when the gid is already listed, so the player enters at
			// most once.
			if (_top == null || _topInfo == null || _minRating == -1 || clientInfo.rating < _minRating || _top.IndexOf(clientInfo.gid) != -1) {
				return;
			}
			
			_top.Add(clientInfo.gid);
			var item    = new RatingItem();
			item.ratingKey     = key;
			item.gid           = clientInfo.gid;
			item.info          = clientInfo;
			_topInfo.Add(item);
		}
		

		/**
		 * Recovery top gids from server
		 */
		public virtual void getTop_Gids(Action<List<int>> complete) {
			// All queued callbacks fire on the next dispatch: with a cached top this happens at
			// once, otherwise after the server replies.
			if (complete != null) {
				getTopSgn.addOnce(complete);
			}

			if (_needUpdate) {
				srv.GetRatingsTop(key).addOnce(_getTopGids_Complete);
			} else {
				_getTopComplete();
			}
		}
		public void getTop_Gids() {
			getTop_Gids(null);
		}

		private void _getTopComplete() {
			if (_getTopSgn != null) {
				_getTopSgn.dispatch(_top);
			}

			getTop_Items();
		}

		private void _getTopGids_Complete(List<int> top) {
			_updateTimestamp = time.CurrentTime;
			_top = top;

			// remove client from top
			var index = _top.IndexOf(this.UserProxy.Gid);
			// The local player's gid is dropped from the server list; their entry is added back
			// from local data in _addClientToTop.
			if (index != -1) {
				_top.RemoveAt(index);
			}

			_getTopComplete();
		}

		/**
		 * Recovery top items
		 */
		public virtual void getTop_Items(Action<List<RatingItem>> complete) {
			if (complete != null) {
				getTopInfoSgn.addOnce(complete);
			}
			
			// Without gids, the gid request runs first and calls back into this method. Cached
			// info is only resorted, and an empty top completes with no loader. Otherwise a single
			// loader starts, and calls made while it is loading only queue their callbacks.
			if (_top == null) {
				getTop_Gids();
			} else if (_topInfo != null) {
				_sortItems();
				_getTopInfoComplete();
				
			} else if (_top.Count == 0) {
				_getTopItems_Complete(null);
				
			} else if (_loader == null) {
				_loader = playerInfo.getItems(_top, new List<string>{key});
				_loader.load(_getTopItems_Complete);
			}
		}
		public void getTop_Items() {
			getTop_Items(null);
		}
		
		private void _getTopItems_Complete(PlayerInfoItems item) {
			// Loaded info must be built only once; a second completion throws.
			if (_topInfo != null) {
				throw new System.Exception("topInfo is not null!");
			}

			_topInfo = new List<RatingItem>();
			// A null argument, which is what an empty top passes, leaves the list empty.
			if (item != null) {
				for (int i = 0; i < _top.Count; i++) {
					int gid = _top[i];
					
					RatingItem data = new RatingItem();
					data.ratingKey     = key;
					data.gid           = gid;
					data.info          = item.getInfo(gid, key);

					// Tracks the lowest rating: ratings 50, 30, 40 leave _minRating at 30.
					if (_minRating == -1 || data.rating < _minRating) {
						_minRating = data.rating;
					}

					_topInfo.Add(data);
				}
			}
			
			_sortItems();
			_getTopInfoComplete();
		}

		private void _getTopInfoComplete() {
			if (_getTopInfoSgn != null) {
				_getTopInfoSgn.dispatch(_topInfo);
			}
		}

		/**
		 * Should be used after all data is loaded
		 */
		private void _sortItems() {
			// add client's info if it exist
			if (this.hasClientInfo) {
				this._addClientToTop();
			}

			// An empty list is left as is, so no places are assigned.
			if (_topInfo.Count == 0) {
				return;
			}

			// sort items
			_topInfo.Sort(new RatingItemComparator());

			// set places
			int ratingValue = _topInfo[0].rating;
			// Places are dense and start at 0: ratings 90, 90, 70, 50 give places 0, 0, 1, 2.
			int index       = 0;
			for (int i = 0; i < _topInfo.Count; i++) {
				RatingItem item = _topInfo[i];

				if (item.rating != ratingValue) {
					ratingValue = item.rating;
					index += 1;
				}

				// update indexes
				item.index = index;

				// set own place
				if (item.gid == this.UserProxy.Gid) {
					// Only the local player's entry stores its new place in its info, which the
					// comparator reads to break ties on the next sort.
					item.target_info.currentPlace = index;
				}
				// set prev place
				if (item.target_info.previosPlace == -1) {
					// Entries without a previous place get _top.Count, which includes the local
					// player once they have been added.
					item.target_info.previosPlace = _top.Count;
				}
			}
		}

		/// <summary>
		/// Orders by rating from high to low. Equal ratings put the lower current place first, and
		/// full ties compare as equal.
		/// </summary>
		private class RatingItemComparator : IComparer<RatingItem> {
			public int Compare(RatingItem a, RatingItem b) {
				// sort by rating
				if (a.rating < b.rating) {
					return 1;
				}
				if (a.rating > b.rating) {
					return -1;
				}

				// sort by places
				if (a.target_info.currentPlace > b.target_info.currentPlace) {
					return 1;
				}
				if (a.target_info.currentPlace < b.target_info.currentPlace) {
					return -1;
				}
				return 0;
			}
		}

	}

}
