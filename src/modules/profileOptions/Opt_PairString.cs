/*
 * Maps string keys to string values. Each key and value is written with WriteStringByte after a
 * short count of entries. Mutators call _change, which saves to the server and dispatches the
 * change signal.
 */
using Glib.utils;
using System.Collections.Generic;

namespace Brirerix.modules.profileOptions
{
    public class Opt_PairString : Opt_Base
    {
        private Dictionary<string, string> _items = new Dictionary<string, string>();

        public Opt_PairString(int id) : base(id)
        {
        }

        /// <summary>
        /// Returns the live dictionary, so edits made through it are neither saved nor signalled.
        /// </summary>
        public virtual Dictionary<string, string> items { get { return _items; } }

        public virtual bool isEmpty()
        {
            return _items.Count == 0;
        }

        public virtual string getValue(string key)
        {
            // A missing key returns an empty string, not null.
            return _items.ContainsKey(key) ? _items[key] : string.Empty;
        }

        public virtual void setValue(string key, string value)
        {
            // Saves on every call, even when the value is unchanged.
            _items[key] = value;
            _change();
        }

        public virtual void setValues(Dictionary<string, string> items)
        {
            // Merges the given entries into the map and keeps keys that are not in the argument.
            // The batch is saved once.
            foreach (var key in items.Keys)
            {
                _items[key] = items[key];
            }
            _change();
        }

        public virtual void deleteValue(string key)
        {
            // Saves only when the key existed.
            if (_items.Remove(key))
            {
                _change();
            }
        }

        public virtual void deleteAll()
        {
            // Saves even when the map was already empty.
            _items.Clear();
            _change();
        }

        public override void fromBuffer(ByteArray buffer)
        {
            var count = buffer != null && buffer.BytesAvailable >= 2 ? buffer.ReadShort() : 0;
            for (; count > 0; count--)
            {
                // Each entry is two byte-length strings (at least 2 bytes); a truncated entry is
                // skipped.
                if (buffer.BytesAvailable >= 2)
                {
                    var key = buffer.ReadStringByte();
                    var value = buffer.ReadStringByte();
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
                // Each string is written in the same form that ReadStringByte reads back in
                // fromBuffer.
                buffer.WriteStringByte(key);
                buffer.WriteStringByte(_items[key]);
            }
            return buffer;
        }
    }
}
