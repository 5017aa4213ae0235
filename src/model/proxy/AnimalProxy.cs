/*
 * Gives each farm instance a stable ordinal among farms of the same type by keeping their uids
 * sorted ascending per farm id. It also remembers which asset bundle and prefab pairs have been
 * queued for loading.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.model.proxy
{
    public class AnimalProxy
    {
        private class Sorter : IComparer<int>
        {
            public int Compare(int x, int y)
            {
                return x - y;
            }
        }

        public readonly Dictionary<int, int> AnimalToFarmMap = new Dictionary<int, int>();

        /// <summary>
        /// Maps a farm id to its instance uids, kept sorted so that list position is the farm's
        /// ordinal.
        /// </summary>
        private readonly Dictionary<int, List<int>> _farmsIndex = new Dictionary<int, List<int>>();

        private readonly Dictionary<string, bool> _isLoaded = new Dictionary<string, bool>();

        private readonly Sorter _sorter = new Sorter();

        public void AddFarm(int farmId, int farmUid)
        {
            if (!_farmsIndex.ContainsKey(farmId))
                _farmsIndex[farmId] = new List<int>();

            List<int> indexes = _farmsIndex[farmId];
            // Duplicates are ignored, and the list is re-sorted after each add. For example,
            // adding uids 7 then 3 gives [3, 7], so uid 7 has index 1.
            if (indexes.IndexOf(farmUid) == -1)
            {
                indexes.Add(farmUid);
                indexes.Sort(_sorter);
            }
        }

        public void RemoveFarm(int farmId, int farmUid)
        {
            if (_farmsIndex.ContainsKey(farmId))
            {
                List<int> indexes = _farmsIndex[farmId];
                // Removing a uid shifts every later farm's index down by one.
                indexes.Remove(farmUid);
            }
        }

        public int GetFarmIndex(int farmId, int farmUid)
        {
            var indexes = _farmsIndex.Get(farmId);
            // Returns -1 for an unknown farm id or uid.
            return indexes != null ? indexes.IndexOf(farmUid) : -1;
        }



        public bool IsLoaded(string assetBundle, string prefabId)
        {
            // The pair key is the bundle and prefab joined by a space; only its presence matters.
            return _isLoaded.ContainsKey(assetBundle + " " + prefabId);
        }

        public void AddToLoad(string assetBundle, string prefabId)
        {
            _isLoaded[assetBundle + " " + prefabId] = true;
        }
    }
}
