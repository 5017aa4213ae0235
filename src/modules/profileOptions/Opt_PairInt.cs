/*
 * Maps int keys to int values. The wire format is a short count followed by 8-byte pairs of ints.
 * Each mutator that changes the map calls _change once, which saves to the server and dispatches
 * the change signal.
 */
using Glib.utils;
using System.Collections.Generic;

namespace Brirerix.modules.profileOptions
{
    public class Opt_PairInt : Opt_Base
    {
        private Dictionary<int, int> _items = new Dictionary<int, int>();

        public Opt_PairInt(int id) : base(id)
        {
        }

        public bool isEmpty() { return _items.Count == 0; }

        public bool ContainsValue(int value) { return _items.ContainsValue(value); }

        public bool ContainsKey(int key) { return _items.ContainsKey(key); }

        /// <summary>
        /// A missing key returns defaultValue, which is -1 unless the caller passes another.
        /// </summary>
        public int getValue(int key, int defaultValue = -1)
        {
            return _items.ContainsKey(key) ? _items[key] : defaultValue;
        }

        public void setValue(int key, int value)
        {
            // Saves on every call, even when the value is unchanged.
            _items[key] = value;
            _change();
        }

        public virtual void setValues(Dictionary<int, int> items)
        {
            // Merges the given entries: keys not in items stay as they are. The whole batch is
            // saved with a single _change.
            foreach (var key in items.Keys)
            {
                _items[key] = items[key];
            }
            _change();
        }

        public virtual void setData(Dictionary<int, int> data)
        {
            // The map is replaced with a copy, so later edits to data by the caller do not reach
            // the option.
            _items = new Dictionary<int, int>(data);
            _change();
        }

        public virtual Dictionary<int, int> getData()
        {
            // Returns a copy, so callers cannot change the stored map without going through the
            // setters.
            return new Dictionary<int, int>(_items);
        }

        public virtual void deleteValue(int key)
        {
            // Saves only when the key was actually present.
            if (_items.Remove(key))
            {
                _change();
            }
        }

        public virtual void deleteAll()
        {
            // Clearing a map that is already empty does not save.
            if (_items.Count != 0)
            {
                _items.Clear();
                _change();
            }
        }

        public override void fromBuffer(ByteArray buffer)
        {
            var count = buffer != null && buffer.BytesAvailable >= 2 ? buffer.ReadShort() : 0;
            for (; count > 0; count--)
            {
                // When fewer than 8 bytes remain, the entry is skipped, but the count still goes
                // down.
                if (buffer.BytesAvailable >= 8)
                {
                    var key = buffer.ReadInt();
                    var value = buffer.ReadInt();
                    _items[key] = value;
                }
            }
        }

        protected override ByteArray _getBuffer()
        {
            var buffer = new ByteArray();
            buffer.WriteShort(_items.Count);

            foreach (var key in _items.Keys)
            {
                buffer.WriteInt(key);
                buffer.WriteInt(_items[key]);
            }

            return buffer;
        }
    }
}
