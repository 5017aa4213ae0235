/*
 * Pools instantiated GAF clip objects by their prefab's name so they can be reused instead of
 * instantiated again. Add parks an entry under ObjectCache and disables its baked clip, Get takes
 * one back out of that name's list, and GetOrInit instantiates the prefab when the list is empty.
 * One shared instance is reached through GetInstance; Destroy disposes it and destroys its
 * objects, while ResetInstance replaces it without disposing the old one.
 */
using System.Collections.Generic;
using GAF.Core;
using Glib.utils;
using UnityEngine;

namespace Brirerix.animations.view
{
    public class GafAnimationCache
    {
        private static GafAnimationCache _instance;
        public Transform ObjectCache;

        private bool _isDisposed;
        /// <summary>
        /// Lists are keyed by ClipPrefab.name, so prefabs that share a name share one list.
        /// </summary>
        private readonly Dictionary<string, List<GafAnimationCacheEntry>> _map;

        public GafAnimationCache()
        {
            _map = new Dictionary<string, List<GafAnimationCacheEntry>>();
        }

        /// <summary>
        ///     Brief destroy of GafAnimationCache instance.
        /// </summary>
        public static void Destroy()
        {
            if (_instance == null)
            {
                return;
            }

            _instance.Dispose(true);
            _instance = null;
        }

        /// <summary>
        ///     Brief singleton instance getter.
        /// </summary>
        public static GafAnimationCache GetInstance()
        {
            if (_instance == null)
            {
                _instance = new GafAnimationCache();
            }

            return _instance;
        }

        /// <summary>
        ///     Brief instance reset.
        /// </summary>
        public static void ResetInstance()
        {
            _instance = new GafAnimationCache();
        }

        public bool IsDisposed => _isDisposed;

        /// <summary>
        /// Once disposed, this returns false and stores nothing, so the caller still owns the
        /// entry's objects.
        /// </summary>
        public bool Add(GafAnimationCacheEntry e)
        {
            if (_isDisposed)
            {
                return false;
            }

            // SetParent with false keeps local values, so the object ends up 100 units along
            // ObjectCache's local z.
            if (e.GameObject != null)
            {
                e.GameObject.transform.SetParent(ObjectCache, false);
                e.GameObject.transform.localPosition = new Vector3(0, 0, 100);
            }

            var key = e.GafMovieClip.ClipPrefab.name;
            if (e.GAFBakedMovieClip != null)
            {
                if (e.GAFBakedMovieClip.cachedRenderer != null)
                {
                    e.GAFBakedMovieClip.cachedRenderer.enabled = false;
                }

                e.GAFBakedMovieClip.enabled = false;
            }

            // A null lookup result means this name has no list yet, so one is created with room
            // for 16 entries.
            var cacheEntries = _map.Get(key);
            if (cacheEntries == null)
            {
                _map[key] = cacheEntries = new List<GafAnimationCacheEntry>(16);
            }

            cacheEntries.Add(e);
            return true;
        }

        public GafAnimationCacheEntry Get(GafMovieClip gafMovieClip)
        {
            var key = gafMovieClip.ClipPrefab.name;
            var cacheEntries = _map.Get(key);
            // Entries are removed from the list, so each pooled entry goes to one caller. For
            // example, after two Adds for "Hero", two Gets return both entries and a third returns
            // null.
            return cacheEntries != null && cacheEntries.Count != 0 ? cacheEntries.RemoveLast() : null;
        }

        /// <summary>
        /// Pooled entries come back with the baked clip and its renderer still disabled by Add.
        /// Fresh entries are instantiated with no parent.
        /// </summary>
        public GafAnimationCacheEntry GetOrInit(GafMovieClip gafMovieClip)
        {
            var cachedEntry = Get(gafMovieClip);
            if (cachedEntry == null)
            {
                cachedEntry = new GafAnimationCacheEntry();
                cachedEntry.GafMovieClip = gafMovieClip;

                cachedEntry.GameObject = Object.Instantiate(gafMovieClip.ClipPrefab);
                cachedEntry.GAFBakedMovieClip = cachedEntry.GameObject.GetComponent<GAFBakedMovieClip>();
            }

            return cachedEntry;
        }

        /// <summary>
        /// With destroyObjects false, the objects stay in the scene but the cache drops every
        /// reference to them. Either way the cache is marked disposed, and later Add calls are
        /// refused.
        /// </summary>
        public void Dispose(bool destroyObjects)
        {
            if (_isDisposed)
            {
                return;
            }

            foreach (var list in _map.Values)
            {
                foreach (var e in list)
                {
                    // Entries whose object is already gone are logged and skipped, and their other
                    // references are left set.
                    if (e.GameObject == null)
                    {
                        Debug.Log("e.GameObject == null");
                        continue;
                    }

                    if (destroyObjects)
                    {
                        Object.Destroy(e.GameObject);
                    }

                    e.GameObject = null;
                    e.GAFBakedMovieClip = null;
                    e.GafMovieClip = null;
                }
            }

            _map.Clear();
            _isDisposed = true;
        }
    }
}
