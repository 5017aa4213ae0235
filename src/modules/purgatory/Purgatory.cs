/*
 * Queues grid objects that still need a place and passes them to a PurgatoryHandler while the
 * player is in their own location. Init builds and injects the ObjPositionHandler, then asks the
 * server for pending items. Only when those items arrive is the handler created, the items stored
 * and InitComplete called. Activate subscribes to the end of player visits and flushes the queue,
 * and addItem flushes too unless told not to. The queue is emptied before handling, so handled
 * items leave it.
 */
using System;
using System.Collections.Generic;

using org.osflash.signals;
using Mivotix.Di;

using Brirerix;
using Brirerix.comps;
using Brirerix.locations;
using Brirerix.model.proxy;
using Brirerix.modules;
using Brirerix.modules.purgatory.model;
using Brirerix.modules.purgatory.control;
using Brirerix.modules.purgatory.position;
using Brirerix.net.bridge;
using Brirerix.userData;

namespace Brirerix.modules.purgatory {

	/**
	 * This module used for recovery and placement of grid objects
	 */
	public class Purgatory : GameModule {

		[Inject]
		public IInjector injector;

		[Inject]
		public ILocationModule locations;

		[Inject]
		public UserProxy UserProxy;

		[Inject]
		public SignalMng signals;
		
		[Inject]
		public INetBridge_Purgatory srv;




		/// <summary>
		/// Null until the server load finishes in _initComplete, which is where it is created and
		/// injected.
		/// </summary>
		private PurgatoryHandler _handler;
		private ObjPositionHandler _position;
		private List<PurgatoryItem> _items = new List<PurgatoryItem>();


		public virtual ObjPositionHandler position {
			get {
				return _position;
			}
		}
		
		/// <summary>
		/// Items are flushed only while the module is activated and the current location is the
		/// user's own.
		/// </summary>
		private bool _isValidate {
			get {
				return IsActivated && locations.IsUser;
			}
		}



		public override void Init() {
			base.Init();

			// positions handler
			this._position = new ObjPositionHandler();
			injector.InjectInto(this._position);
			this._position.init();

			// load items
			srv.Init().addOnce(this._initComplete);
		}

		/// <summary>
		/// Removes every queued item whose object id matches. The index only advances when nothing
		/// was removed, so with ids [4,4,7] and strId 4 both 4s go and [7] is left.
		/// </summary>
		public virtual void removeObj(int strId) {
			if (_items == null || _items.Count == 0) {
				return;
			}

			int i = 0;
			while (i < _items.Count) {
				if (_items[i].obj.id == strId) {
					_items.RemoveAt(i);
				} else {
					i++;
				}
			}
		}

		private void _initComplete(List<PurgatoryItem> items) {
			// create control module
			_handler = new PurgatoryHandler();
			injector.InjectInto(_handler);
			_handler.init(this);

			// set loaded items
			_items.AddRange(items);

			// complete
			InitComplete();
		}

		public override void Activate() {
			base.Activate();

			signals.PLAYER_VISIT_END.add(this._onPlayerReturned);

			// move items to right location
			updateItems();
		}

		/// <summary>
		/// Only the local player's own visit ending triggers a flush; visits ended by other gids
		/// are ignored.
		/// </summary>
		private void _onPlayerReturned(int gid) {
			if (UserProxy.Gid != gid) {
				return;
			}
			updateItems();
		}

		public virtual void updateItems() {
			if (_items == null ||_items.Count == 0 || !_isValidate) {
				return;
			}

			// The loop runs over a copy and the queue is cleared first, so handling may add to or
			// remove from _items without breaking the enumeration.
			var items = new List<PurgatoryItem>(this._items);
			this._items.Clear();

			foreach (var item in items) {
				_handler.handle(item);
			}
		}

		public virtual void addItem(PurgatoryItem item, bool needUpdate) {
			if (item == null) {
				return;
			}

			_items.Add(item);
			if (needUpdate) {
				updateItems();
			}
		}

		/// <summary>
		/// This default overload flushes the queue right after adding.
		/// </summary>
		public void addItem(PurgatoryItem item) {
			this.addItem(item, true);
		}
	}

}
