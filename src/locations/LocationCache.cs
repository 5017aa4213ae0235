/*
 * Keeps two records for a location: a list of object id and position pairs, and a set of opened
 * area ids. Reset empties both together.
 */
using System.Collections.Generic;

namespace Brirerix.locations
{
    public class LocationCache
    {
        /// <summary>
        /// Duplicates are kept, so adding the same id and pos twice stores two entries.
        /// </summary>
        List<ObjectData> _objects = new List<ObjectData>();

        /// <summary>
        /// A set, so opening the same area twice records it once.
        /// </summary>
        HashSet<int> _openedAreas = new HashSet<int>();

        /// <summary>
        /// Returns the internal list itself, so any change a caller makes also changes the cache.
        /// </summary>
        public List<ObjectData> Objects { get { return _objects; } }

        public void AddObject(int id, int pos)
        {
            _objects.Add(new ObjectData(id, pos));
        }

        public void AddOpenedArea(int id)
        {
            _openedAreas.Add(id);
        }

        public bool IsAreaOpened(int id)
        {
            return _openedAreas.Contains(id);
        }

        public void Reset()
        {
            _objects.Clear();
            _openedAreas.Clear();
        }

        public class ObjectData
        {
            public int id;
            public int pos;

            public ObjectData(int id = 0, int pos = 0)
            {
                this.id = id;
                this.pos = pos;
            }
        }
    }
    
}
