/*
 * An ordered list of ints with an optional size limit. The wire format is a short count followed
 * by 4-byte ints. Every mutator saves through _change.
 */
using System;
using System.Collections.Generic;

namespace Brirerix.modules.profileOptions
{
    public class Opt_VectorInt : Opt_Base
    {
        private List<int> _items = new List<int>();
        /// <summary>
        /// -1 means no limit.
        /// </summary>
        private int _limit = -1;

        public Opt_VectorInt(int id, int limit = -1) : base(id)
        {
            this._limit = limit;
        }

        public virtual int calcCount(int value)
        {
            var result = 0;
            foreach (var item in _items)
            {
                if (item == value)
                {
                    result++;
                }
            }
            return result;
        }

        public virtual bool isEmpty()
        {
            return _items.Count == 0;
        }

        public virtual void push(int value)
        {
            this._items.Add(value);
            if (this._limit != -1)
            {
                // The oldest items are dropped first. With a limit of 6, pushing a seventh item
                // removes the one at index 0.
                while (_items.Count > _limit)
                {
                    this._items.RemoveAt(0);
                }
            }
            this._change();
        }

        public virtual void removeAt(int index)
        {
            // An index out of range throws before anything is saved.
            this._items.RemoveAt(index);
            this._change();
        }

        public virtual void deleteAll()
        {
            // Saves even when the list was already empty.
            this._items.Clear();
            this._change();
        }

        public override void fromBuffer(ByteArray buffer)
        {
            // Loading appends to the current items and does not apply the limit.
            var count = buffer != null && buffer.BytesAvailable >= 2 ? buffer.ReadShort() : 0;
            for (; count > 0; count--)
            {
                // When fewer than 4 bytes remain, the entry is skipped.
                if (buffer.BytesAvailable >= 4)
                {
                    var item = buffer.ReadInt();
                    _items.Add(item);
                }
            }
        }

        protected override ByteArray _getBuffer()
        {
            var buffer = new ByteArray();
            buffer.WriteShort(this._items.Count);
            foreach (var item in _items)
            {
                buffer.WriteInt(item);
            }

            return buffer;
        }
    }
}
