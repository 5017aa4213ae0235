/*
 * Central registry for per-player info. It maps each info tag to a loader, creates per-player
 * handlers, and hands out PlayerInfoItem and PlayerInfoItems objects. Init registers one injected
 * loader for each fixed tag and one for each rating key in the item info store, then reports init
 * complete. getInfo and hasInfo route a gid through the loader registered for the tag. Handlers
 * are cached per gid and created on demand: a user handler for the client's own gid and a friend
 * handler for any other gid. A separate dictionary holds friend label controls keyed by gid.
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
using Brirerix.modules.playerInfo.loader;
using Brirerix.modules.playerInfo.handlers;
using Brirerix.confs.ratings;
using Brirerix.userData;
using Brirerix.items;
using Brirerix.modules.storage.model;

namespace Brirerix.modules.playerInfo
{
        /// <summary>
        /// Tag strings used as loader keys and as entries in the tag lists passed to getItem and
        /// getItems.
        /// </summary>
        public class PlayerInfoTags
        {
                public const string SOCIAL = "social";
                public const string PUBLIC = "public";
                public const string REPUTATION = "reputation";
                public const string HEARTS = "hearts";
                public const string ACADEMY = "academy";
                public const string RATING_PARTY = "rating_party";
                public const string LABELS = "labels";
                public const string CLAN = "clan";
        }

        public class PlayerInfoMng : GameModule
        {
                [Inject]
                public IInjector injector;

                [Inject]
                public UserProxy UserProxy;

                [Inject]
                public SocialManager social;

                [Inject]
                public IItemInfoProvider ItemInfoProvider;

                #region Internal
                Dictionary<int, FriendsLabelControl> _friendLabels = new Dictionary<int, FriendsLabelControl>();
                /// <summary>
                /// Keyed by tag; registering a key again replaces the earlier loader.
                /// </summary>
                Dictionary<string, InfoLoader_Base> _loaders = new Dictionary<string, InfoLoader_Base>();

                /// <summary>
                /// Cache of one handler per gid, filled by _initHandler.
                /// </summary>
                Dictionary<int, PlayerHandler_Base> _handlers = new Dictionary<int, PlayerHandler_Base>();
                #endregion

                #region API
				/// <summary>
				/// Creates the client's handler on first access.
				/// </summary>
				public virtual PlayerHandler_Base clientHandler {
					get {
						return getHandler(UserProxy.Gid);
					}
				}

				public virtual int client_gid {
					get 
					{
						return UserProxy.Gid;
					}
				}

				public override void Init() {
						base.Init();

						_addLoader(PlayerInfoTags.SOCIAL, new InfoLoader_Social());
						_addLoader(PlayerInfoTags.PUBLIC, new InfoLoader_Public());
						_addLoader(PlayerInfoTags.LABELS, new InfoLoader_Labels());
						_addLoader(PlayerInfoTags.REPUTATION, new InfoLoader_Reputation());
						_addLoader(PlayerInfoTags.ACADEMY, new InfoLoader_Academy());
						_addLoader(PlayerInfoTags.CLAN, new InfoLoader_Clans());
						_addLoader(PlayerInfoTags.HEARTS, new InfoLoader_Hearts());

						// Rating loaders are registered after the fixed ones, so a rating key
						// equal to a fixed tag replaces that tag's loader.
						foreach (var rating in ItemInfoProvider.InfoStore.ratings.Values) {
								_addLoader(rating.key, new InfoLoader_Rating(rating.key));
						}

						// Signalled only after every loader is registered and injected.
						InitComplete();
				}

                public override void Activate() {
                   
                        // Makes sure the client's handler exists before base activation runs.
                        getHandler(UserProxy.Gid);

                        base.Activate();
                }



                private void _addLoader(string loaderTag, InfoLoader_Base loader) {
                        // Injected before it is stored, so any loader reachable through getInfo
                        // has its dependencies.
                        injector.InjectInto(loader);
                        _loaders[loaderTag] = loader;
                }

                private InfoLoader_Base _getLoader(string tag) {
                        // Callers treat a null result as "no loader for this tag".
                        return _loaders.Get(tag);
                }


				#region ----------------------------------- GETINFO

                public virtual IPlayerInfo_Resource getResourceInfo(int gid, ItemPoint targetRes, bool necessarilyUpdate) {
                        // Only RESOURCE points map to a tag. A null point, any other type, or a
                        // resource id outside the three cases returns null, and the as cast also
                        // yields null when the info does not implement IPlayerInfo_Resource.
                        if (targetRes != null && targetRes.type == ItemType.RESOURCE) {
                                switch (targetRes.id) {
                                case ResID.ACADEMY_LEVEL:
                                    return getInfo(gid, PlayerInfoTags.ACADEMY, necessarilyUpdate) as IPlayerInfo_Resource;

                                case ResID.REPA:
                                    return getInfo(gid, PlayerInfoTags.REPUTATION, necessarilyUpdate) as IPlayerInfo_Resource;

                                case ResID.HEARTS:
                                        return getInfo(gid, PlayerInfoTags.HEARTS, necessarilyUpdate) as IPlayerInfo_Resource;
                                }
                        }
                        return null;
                }




                public IPlayerInfo_Resource getResourceInfo(int gid, ItemPoint targetRes) {
                        return getResourceInfo(gid, targetRes, false);
                }


                public virtual IPlayerInfo getInfo(int gid, string tag, bool necessarilyUpdate) {
                        var loader = _getLoader(tag);
                        // An unregistered tag gives null instead of an exception.
                        return (loader != null) ? loader.getInfo(gid, necessarilyUpdate) : null;
                }



                public IPlayerInfo getInfo(int gid, string tag) {
                        return getInfo(gid, tag, false);
                }

                public virtual bool hasInfo(int gid, string tag) {
                        var loader = _getLoader(tag);
                        // An unregistered tag reports false.
                        return (loader != null) ? loader.hasInfo(gid) : false;
                }



                









                /// <summary>
                /// Returns a new, injected item on every call and keeps no reference to it; the
                /// caller calls load() and destroy().
                /// </summary>
                public virtual PlayerInfoItem getItem(int gid, List<string> tags) {
                        var item = new PlayerInfoItem(gid, tags);
                        injector.InjectInto(item);

                        return item;
                }





                /// <summary>
                /// New injected list on every call, with the same ownership as getItem; the list
                /// itself creates and destroys its items.
                /// </summary>
                public virtual PlayerInfoItems getItems(List<int> gids, List<string> tags) {
                        var items = new PlayerInfoItems(gids, tags);
                        injector.InjectInto(items);

                        return items;
                }



                public virtual PlayerInfo_Social getClient_Social() {
                        // Null when the social loader's info is not a PlayerInfo_Social.
                        return getInfo(UserProxy.Gid, PlayerInfoTags.SOCIAL) as PlayerInfo_Social;
                }

                #endregion




                /// <summary>
                /// With needInit false this only reads the cache and can return null; with true, a
                /// missing handler is created and cached.
                /// </summary>
                public virtual PlayerHandler_Base getHandler(int gid, bool needInit) {
                        var handler = _handlers.Get(gid);
                        if (handler == null && needInit) {
                                handler = _initHandler(gid);
                        }

                        return handler;
                }

                public PlayerHandler_Base getHandler(int gid) {
                        return getHandler(gid, true);
                }

                private PlayerHandler_Base _initHandler(int gid) {
                        PlayerHandler_Base handler = null;

                        // The client's own gid gets the user handler; every other gid gets a
                        // friend handler.
                        if (gid == UserProxy.Gid) {
                                handler = new PlayerHandler_User();
                        }
                        else {
                                handler = new PlayerHandler_Friend();
                        }
                      
                        injector.InjectInto(handler);
                        // init runs before the handler is cached, so if init throws, nothing is
                        // stored for that gid.
                        handler.init(gid, this);
                        _handlers[gid] = handler;

                        return handler;
                }
                public virtual SocialInfoHandler getSocialHandler(object source) {
                        // An invalid source gives null. Valid sources get a new handler on every
                        // call, and it is not cached.
                        if (!SocialInfoHandler.isValideSource(source)) {
                                return null;
                        }

                        var handler = new SocialInfoHandler();
                        injector.InjectInto(handler);
                        handler.init(this, social, UserProxy);

                        handler.updateInfoSource(source);
                        return handler;
                }


							
                

                #region Labels
                public virtual void removeFriendLabels(int gid) {
                        // Unknown gids are a no-op; otherwise the control is destroyed before its
                        // entry is removed.
                        if (!_friendLabels.ContainsKey(gid)) {
                                return;
                        }

                        var labels = _friendLabels[gid];
                        if (labels != null) {
                                labels.destroy();
                        }

                        _friendLabels.Remove(gid);
                }

                public virtual FriendsLabelControl getFriendLabels(int gid, bool strong) {
                        var labels = _friendLabels.Get(gid);
                        // With strong set, a missing entry throws; without it, the result is null.
                        if (labels == null && strong) {
                                throw new Exception("label==null!!! gid=" + gid);
                        }

                        return labels;
                }
                        
                public FriendsLabelControl getFriendLabels(int gid) {
                        return getFriendLabels(gid, true);
                }

                public virtual void addFriendLabels(int gid, FriendsLabelControl labels) {
                        // Null is rejected before injection. A valid control replaces any earlier
                        // entry for the same gid.
                        if (labels == null) {
                                throw new System.ArgumentException("labels==null!!! gid=" + gid);
                        }

                        injector.InjectInto(labels);

                        _friendLabels[gid] = labels;
                }


                #endregion

                #endregion
        }
}
