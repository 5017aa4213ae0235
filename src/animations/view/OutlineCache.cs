/*
 * Keeps one outline copy per clip prefab, keyed by the prefab object itself. Get instantiates and
 * configures a copy on the first request, then returns that same stored entry on every later call
 * with its clip and renderer switched on. Return hides the entry, clears its owner id and parks it
 * under ObjectCache, while it stays in the map. Clear destroys all copies and leaves the instance
 * refusing Get and Return, so Destroy drops it and GetInstance builds a new one.
 */
using System.Collections.Generic;
using GAF.Core;
using Glib.utils;
using UnityEngine;

namespace Brirerix.animations.view
{
    public class OutlineCache
    {
        private static OutlineCache _instance;
        public Transform ObjectCache;

        /// <summary>
        /// This flag is set by Clear and never reset on the same instance.
        /// </summary>
        private bool _isCleared;
        private readonly Dictionary<GameObject, OutlineCacheEntry> _map;

        public OutlineCache()
        {
            _map = new Dictionary<GameObject, OutlineCacheEntry>();
        }

        /// <summary>
        ///     Brief destroy of OutlineCache instance.
        /// </summary>
        public static void Destroy()
        {
            if (_instance == null)
            {
                return;
            }

            _instance.Clear();
            _instance = null;
        }

        /// <summary>
        ///     Brief singleton instance getter.
        /// </summary>
        public static OutlineCache GetInstance()
        {
            if (_instance == null)
            {
                _instance = new OutlineCache();
            }

            return _instance;
        }

        /// <summary>
        /// Entries are not removed on Get, so two callers asking for the same prefab receive the
        /// same entry and share its GameObject.
        /// </summary>
        public OutlineCacheEntry Get(GameObject clipPrefab)
        {
            if (_isCleared)
            {
                return null;
            }

            var outlineCache = _map.Get(clipPrefab);
            if (outlineCache == null)
            {
                outlineCache = new OutlineCacheEntry();
                outlineCache.OutlineGameObject = Object.Instantiate(clipPrefab);

                var meshCollider = outlineCache.OutlineGameObject.GetComponent<MeshCollider>();
                // Unity's bool conversion makes this false when the copy has no MeshCollider.
                // Otherwise the copy's collider is turned off.
                if (meshCollider)
                {
                    meshCollider.enabled = false;
                }

                outlineCache.OutlineMovieClip = outlineCache.OutlineGameObject.GetComponent<GAFBakedMovieClip>();

                // These settings give manual playback, no background play and a material of its
                // own; reload then applies them.
                outlineCache.OutlineMovieClip.settings.playAutomatically = false;
                outlineCache.OutlineMovieClip.settings.playInBackground = false;
                outlineCache.OutlineMovieClip.settings.hasIndividualMaterial = true;
                outlineCache.OutlineMovieClip.reload();

                _map[clipPrefab] = outlineCache;
            }

            outlineCache.OutlineMovieClip.enabled = true;
            outlineCache.OutlineMovieClip.cachedRenderer.enabled = true;

            return outlineCache;
        }

        public void Return(OutlineCacheEntry outline)
        {
            if (_isCleared)
            {
                return;
            }

            // An owner id of -1 marks the entry as unowned.
            outline.OwnerUid = -1;

            outline.OutlineMovieClip.enabled = false;
            outline.OutlineMovieClip.cachedRenderer.enabled = false;
            outline.OutlineGameObject.transform.SetParent(ObjectCache, false);
            // SetParent with false keeps the copy's local values, so scale and position are reset
            // relative to ObjectCache.
            outline.OutlineGameObject.transform.localScale = Vector3.one;
            outline.OutlineGameObject.transform.localPosition = Vector3.zero;
        }

        public void Clear()
        {
            if (_isCleared)
            {
                return;
            }

            _isCleared = true;

            foreach (var outline in _map.Values)
            {
                Object.Destroy(outline.OutlineGameObject);
                outline.OutlineGameObject = null;
                outline.OutlineMovieClip = null;
                outline.OwnerUid = -1;
            }

            _map.Clear();
        }
    }
}
