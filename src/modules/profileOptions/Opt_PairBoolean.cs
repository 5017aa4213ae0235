/*
 * Maps int keys to bool flags. The wire format is a short count followed by entries of a 4-byte
 * int and one boolean.
 */
using Glib.utils;
using System;
using System.Collections.Generic;

namespace Brirerix.modules.profileOptions
{
    public class Opt_PairBoolean : Opt_Base
    {
        private Dictionary<int, bool> _items = new Dictionary<int, bool>();

        public Opt_PairBoolean(int id) : base(id)
        {
        }

        public virtual bool isTrue(int key)
        {
            // A missing key reads as false.
            return _items.ContainsKey(key) && _items[key];
        }

        public virtual void setValue(int key, bool value)
        {
            // When the same value is set again, nothing is saved. Adding a new key set to false is
            // still saved.
            if (_items.ContainsKey(key) && _items.Get(key) == value)
            {
                return;
            }
            _items[key] = value;
            _change();
        }

        public override void fromBuffer(ByteArray buffer)
        {
            var count = buffer != null && buffer.BytesAvailable >= 2 ? buffer.ReadShort() : 0;
            for (; count > 0; count--)
            {
                // When fewer than 5 bytes remain, the entry is skipped.
                if (buffer.BytesAvailable >= 5)
                {
                    var key = buffer.ReadInt();
                    var item = buffer.ReadBoolean();
                    _items[key] = item;
                }
            }
        }

        protected override ByteArray _getBuffer()
        {
            var buffer = new ByteArray();
            // The count is a short, matching fromBuffer.
            buffer.WriteShort(_items.Count);
            foreach (var key in _items.Keys)
            {
                buffer.WriteInt(key);
                buffer.WriteBoolean(_items[key]);
            }
            return buffer;
        }
    }
}
