/*
 * Tracks when one player's info for a fixed set of tags has fully arrived, then fires one
 * completion promise. load() asks the injected PlayerInfoMng for an IPlayerInfo for each tag and
 * wraps it in an Observer. The Observer reports its tag at once if the info already has data, or
 * otherwise on the info's next update signal. Each report removes the tag from a pending copy of
 * the tag list, and an empty list triggers completion. getInfo reads the stored infos, and destroy
 * unhooks the stored observers and drops the promise's listeners.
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

        public class PlayerInfoItem
        {
                /// <summary>
                /// Must be injected before load() is called; PlayerInfoMng.getItem injects it right
                /// after construction.
                /// </summary>
                [Inject]
                public PlayerInfoMng infoMng;

                /// <summary>
                /// Links one IPlayerInfo to a promise that carries the tag, so the item knows which
                /// tag has finished.
                /// </summary>
                class Observer
                {
                        public string tag;
                        public IPlayerInfo info;

                        public Promise<string> COMPLETE = new Promise<string>();

                        public Observer()
                        {
                        }

                        /// <summary>
                        /// When data is already present this dispatches synchronously, so
                        /// _infoLoaded can run inside the _load loop; otherwise addOnce listens for
                        /// the next update only.
                        /// </summary>
                        public void Handle()
                        {
                                if (info.hasInfo)
                                {
                                        _loaded();
                                }
                                else {
                                        info.updatedSgn.addOnce(_loaded);
                                }
                        }

                        private void _loaded()
                        {
                                COMPLETE.dispatch(tag);
                        }

                        /// <summary>
                        /// Clears its own promise's listeners, then detaches from the info's signal
                        /// so a late update no longer reaches the item; the null check makes a
                        /// second call harmless.
                        /// </summary>
                        public void Destroy()
                        {
                                COMPLETE.removeAll();
                                if (info != null)
                                {
                                        info.updatedSgn.remove(_loaded);
                                        info = null;
                                }
                        }
                }







                int _gid;


                /// <summary>
                /// Tag-to-observer map, filled only by _load, so before load() it is empty and
                /// getInfo throws for every tag.
                /// </summary>
                Dictionary<string, Observer> _info = new Dictionary<string, Observer>();

                List<string> _tags;


                /// <summary>
                /// Tags still waiting for data. Example: with tags ["social","public"] and social
                /// already loaded, the loop reports social at once and leaves ["public"]; the later
                /// update for public empties the list and completes.
                /// </summary>
                List<string> _tagsLoading;

                bool _destroyed;

                /// <summary>
                /// Set on the first _load, so each item loads at most once.
                /// </summary>
                bool _loading;
                bool _loaded;

                /// <summary>
                /// Created lazily by the COMPLETE getter; _complete dispatches only if a caller has
                /// read COMPLETE, so callers subscribe before load(), because completion can happen
                /// synchronously inside it.
                /// </summary>
                Promise _COMPLETE;
                public Promise COMPLETE
                {
                        get
                        {
                                if (_COMPLETE == null)
                                {
                                        _COMPLETE = new Promise();
                                }

                                return _COMPLETE;
                        }
                }




                public PlayerInfoItem(int gid, List<string> tags)
                {
                        _gid = gid;
                        _tags = tags;

                        // An empty list would leave load() with no observer to report, and so with
                        // no completion, so null and empty lists are rejected here.
                        if (_tags == null || _tags.Count == 0)
                        {
                                throw new System.ArgumentException("Strange tags! tags=" + tags);
                        }
                }






                #region API
                public virtual int gid
                {
                        get
                        {
                                return _gid;
                        }
                }

                public virtual List<string> tags
                {
                        get
                        {
                                return _tags;
                        }
                }

                public virtual bool destroyed
                {
                        get
                        {
                                return _destroyed;
                        }
                }

                public void load()
                {
                        _load();
                }


                private void _load()
                {
                        // Any later call returns here, including calls made after completion.
                        if (_loading)
                        {
                                return;
                        }


                        _loading = true;
                        // The pending copy is made before any observer exists, because Handle can
                        // report synchronously and the count must already hold every tag.
                        _tagsLoading = new List<string>(_tags);
                        foreach (var tag in _tags)
                        {
                                var info = infoMng.getInfo(_gid, tag);

                                var observer = new Observer();
                                _info[tag] = observer;
                                observer.tag = tag;
                                observer.info = info;

                                // Subscribed before Handle, because Handle may dispatch
                                // immediately.
                                observer.COMPLETE.addOnce(_infoLoaded);
                                observer.Handle();

                        }


                }

                private void _infoLoaded(string tag)
                {
                        // A null tag is ignored and does not count toward completion.
                        if (tag == null)
                        {
                                return;
                        }


                        var index = _tagsLoading.IndexOf(tag);
                        // A tag that is not pending, such as one reported twice, is ignored
                        // instead of failing.
                        if (index != -1)
                        {
                                _tagsLoading.RemoveAt(index);
                        }

                        if (_tagsLoading.Count == 0)
                        {
                                _complete();
                        }
                }

                private void _complete()
                {
                        // Completing after destroy raises an exception instead of firing the
                        // promise.
                        if (_destroyed)
                        {
                                throw new System.Exception("Object is destroyed!");
                        }

                        _loaded = true;
                        if (_COMPLETE != null)
                        {
                                _COMPLETE.dispatch();
                        }
                }



                /// <summary>
                /// Works only after load() has stored the tag; throws for a destroyed item or a tag
                /// outside the list.
                /// </summary>
                public virtual IPlayerInfo getInfo(string tag)
                {
                        if (_destroyed)
                        {
                                throw new System.Exception("Object is destroyed!");
                        }

                        if (!_info.ContainsKey(tag))
                        {
                                throw new System.Exception("Has not this tag! tag=" + tag);
                        }

                    

                        return _info[tag].info;
                }

                public virtual bool hasTag(string tag)
                {
                        // Checks the requested tag list, not whether that tag's data has arrived.
                        return _tags != null && _tags.IndexOf(tag) != -1;
                }

                /// <summary>
                /// Idempotent. _info is nulled afterwards, so a later getInfo fails on the
                /// destroyed check first.
                /// </summary>
                public virtual void destroy()
                {
                        if (_destroyed)
                        {
                                return;
                        }

                        _destroyed = true;


                        if (_info != null)
                        {
                                foreach (var info in _info.Values)
                                {
                                        if (info != null)
                                        {
                                                info.Destroy();
                                        }
                                }

                                _info.Clear();
                                _info = null;
                        }

                        if (_COMPLETE != null)
                        {
                                _COMPLETE.removeAll();
                                _COMPLETE = null;
                        }
                }
                #endregion
        }
}
