/*
 * A set of action ids. Its wire format is a short count followed by one 4-byte int for each id.
 * The add and remove methods save only when the set actually changes.
 */
using System;
using System.Collections.Generic;

namespace Brirerix.modules.profileOptions
{
    public class Opt_Payment : Opt_Base
    {
        private HashSet<int> _actions = new HashSet<int>();

        public Opt_Payment(int id) : base(id)
        {
        }

        override public void fromBuffer(ByteArray buffer)
        {
            _value = new List<int>();
            var count = buffer != null && buffer.BytesAvailable >= 2 ? buffer.ReadShort() : 0;
            for (; count > 0; count--)
            {
                // Each id is read as a 4-byte int, with no check on how many bytes remain.
                var actionId = buffer.ReadInt();
                // A duplicate id in the buffer is collapsed by the set, so the count written later
                // can be smaller than the count read.
                _actions.Add(actionId);
            }
        }

        override protected ByteArray _getBuffer()
        {
            var buffer = new ByteArray();
            // The count goes out as a short, followed by one int per id in the set's enumeration
            // order.
            buffer.WriteShort(_actions.Count);
            foreach (var actionId in _actions)
            {
                buffer.WriteInt(actionId);
            }
            return buffer;
        }

        public virtual void removeAction(int actionId)
        {
            // Removing an id that is not present does nothing and does not save.
            if (!hasAction(actionId))
            {
                return;
            }

            _actions.Remove(actionId);
            _change();
        }

        public virtual void addAction(int actionId)
        {
            // Adding an id that is already present does nothing and does not save.
            if (hasAction(actionId))
            {
                return;
            }

            _actions.Add(actionId);
            _change();
        }

        public virtual void removeAllAction()
        {
            // Clearing an empty set does not save.
            if (_actions.Count == 0)
            {
                return;
            }

            _actions.Clear();
            _change();
        }

        public virtual bool hasAction(int actionId)
        {
            return _actions.Contains(actionId);
        }
    }
}
