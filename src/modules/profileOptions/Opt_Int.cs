/*
 * An int option whose payload is one 4-byte int.
 */
using System;

namespace Brirerix.modules.profileOptions
{
    public class Opt_Int : Opt_Base
    {
        private int _item;

        public Opt_Int(int id, int value) : base(id)
        {
            this._item = value;
        }

        public Opt_Int(int id) : this(id, 0)
        {
        }

        public virtual int valueInt
        {
            get
            {
                return this._item;
            }
        }

        public override void change(object value)
        {
            // Convert.ToInt32 turns null into 0 and parses numeric strings such as "5". It throws
            // for values it cannot convert.
            this._item = Convert.ToInt32(value);
            base.change(value);
        }

        public override void fromBuffer(ByteArray buffer)
        {
            // The int is read with no check on how many bytes remain.
            this._item = buffer.ReadInt();
        }

        protected override ByteArray _getBuffer()
        {
            var buffer = new ByteArray();
            buffer.WriteInt(this._item);
            return buffer;
        }
    }
}
