/*
 * Loads player info for a list of player ids with one shared tag list, then calls back once every
 * player is ready. load() queues the caller's callback on a signal. On the first call, it also
 * asks PlayerInfoMng for a PlayerInfoItem for each id and wraps each item in an Observer, which
 * hooks the item's completion before starting its load. Each finished id is removed from a pending
 * copy of the id list; when the list empties, the signal fires once with this object and is
 * cleared. Items created here belong to this object and are destroyed by destroy().
 */
using System;
using System.Collections.Generic;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Glib.utils;
using Mivotix.Di;
using Brirerix.social;
using org.osflash.signals;
using Brirerix.modules.playerInfo.info;

namespace Brirerix.modules.playerInfo
{
        /*
         * Список игроков с информацией
         */
        public class PlayerInfoItems
        {
                /// <summary>
                /// Must be injected before loading; PlayerInfoMng.getItems does this.
                /// </summary>
                [Inject]
                public PlayerInfoMng infoMng;
        

                #region internal
                List<int> _gids;
                List<string> _tags;

                /// <summary>
                /// gid-to-observer map filled by _load; getItem reads items from it.
                /// </summary>
                Dictionary<int, Observer> _items = new Dictionary<int, Observer>();

                /// <summary>
                /// Holds the callbacks waiting for completion; it is cleared right after dispatch.
                /// </summary>
                Signal<PlayerInfoItems> _sgn = new Signal<PlayerInfoItems>();

                List<int> _gidsLoading;

                bool _loading;
                bool _loaded;
                bool _destroyed;

                /// <summary>
                /// Forwards one item's completion as a promise that carries the item's gid.
                /// </summary>
                class Observer
                {
                        public int gid;
                        public PlayerInfoItem item;

                        public Promise<int> COMPLETE = new Promise<int>();

                        public Observer()
                        {

                        }

                        /// <summary>
                        /// Subscribes only; _load calls item.load() after this, because the item
                        /// can complete inside load.
                        /// </summary>
                        public void Handle() {
                                // Reading item.COMPLETE here creates the item's promise, which
                                // PlayerInfoItem._complete needs to exist in order to dispatch.
                                item.COMPLETE.addOnce(_loaded);
                        }

                        private void _loaded() {
                                COMPLETE.dispatch(gid);
                        }

                        /// <summary>
                        /// Destroys the wrapped item as well, so items taken from this list must
                        /// not be used after destroy().
                        /// </summary>
                        public void Destroy() {
                                if (item != null) {
                                        item.destroy();
                                        item = null;
                                }
                        }
                }

                #endregion



                /// <summary>
                /// Nothing is checked here; a null gids list makes _load throw when it copies the
                /// list.
                /// </summary>
                public PlayerInfoItems(List<int> gids, List<string> tags)
                {
                        _gids = gids;
                        _tags = tags;
                }


				#region API

				public virtual bool destroyed {
					get {
						return _destroyed;
					}
				}

				public virtual List<int> gids {
						get {
								return _gids;
						}
				}

				public virtual List<string> tags {
						get {
								return _tags;
						}
				}

				/// <summary>
				/// A null callback returns without starting a load. If loading has already
				/// finished, the callback runs synchronously. Calls made while loading is in
				/// progress only join the queue, because _load returns early.
				/// </summary>
				public virtual void load(Action<PlayerInfoItems> onComplete) {
						if (onComplete == null) {
								return;
						}

						if (_destroyed) {
							throw new System.Exception("Object is destroyed!");
						}


						if (_loaded) {
								onComplete(this);
						}
						else {
								_sgn.addOnce(onComplete);
								_load();
						}
				}

			
				private void _load() {
						if (_destroyed) {
							throw new System.Exception("Object is destroyed!");
						}

						if (_loading) {
								return;
						}

						_loading = true;
						// An empty gid list has nothing to observe, so it completes at once.
						_gidsLoading = new List<int>(_gids);
						// Example: with gids [] the callback queued by load() fires before load()
						// returns.
						if (_gidsLoading.Count <= 0) {
								_complete();
								return;
						}
						foreach (var gid in _gids) {
								var item = infoMng.getItem(gid, _tags);
								var observer = new Observer();
								observer.gid = gid;
								observer.item = item;
								_items[gid] = observer;

								observer.COMPLETE.addOnce(_onItemLoaded);
								observer.Handle();
								// Started only after Handle has subscribed, because the item can
								// complete inside load().
								item.load();
							
						}
				}

				private void _onItemLoaded(int gid) {
						// Reports that arrive after destroy are dropped.
						if (_destroyed) {
								return;
						}
						var index = _gidsLoading.IndexOf(gid);
						if (index != -1) {
								_gidsLoading.RemoveAt(index);
						}

						if (_gidsLoading.Count <= 0) {
								_complete();
						}
				}

				private void _complete() {
						if (_destroyed) {
								throw new System.Exception("Object is destroyed!");
						}

						_loaded = true;
						// Dispatch runs before removeAll, so each queued callback runs exactly
						// once.
						_sgn.dispatch(this);
						_sgn.removeAll();
				}



				/// <summary>
				/// Returns null for a gid that was not requested, or before load() has run.
				/// </summary>
				public virtual PlayerInfoItem getItem(int gid) {
						if (!_items.ContainsKey(gid)) {
								return null;
						}

						return _items[gid].item;
				}

				public virtual IPlayerInfo getInfo(int gid, string tag) {
						var item = getItem(gid);
						// Null only for an unknown gid; for a known gid, an unknown tag or a
						// destroyed item makes item.getInfo throw.
						return item != null ? item.getInfo(tag) : null;
				}

				public virtual bool hasGid(int gid) {
						return _gids != null && _gids.IndexOf(gid) != -1;
				}

				public virtual bool hasTag(string tag) {
						return _tags != null && _tags.IndexOf(tag) != -1;
				}

				/// <summary>
				/// No guard against repeated calls; the null checks make a second call do nothing,
				/// and load() throws afterwards.
				/// </summary>
				public virtual void destroy() {
						_destroyed = true;

						if (_items != null) 
						{
								foreach (var item in _items.Values) {
										if (item != null) {
												item.Destroy();
										}
								}

								_items.Clear();
								_items = null;
						}

						if (_sgn != null) {
								_sgn.removeAll();
								_sgn = null;
						}
				}
				#endregion
        }

}
