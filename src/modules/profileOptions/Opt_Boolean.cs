/*
 * A true/false option. Its flag comes from change, from the constructor or from a single boolean
 * in the buffer.
 */
namespace Brirerix.modules.profileOptions
{
    public class Opt_Boolean : Opt_Base
    {
        private bool _item;

        public Opt_Boolean(int id, bool value = false) : base(id)
        {
            this._item = value;
        }

        public override void change(object value)
        {
            if (value is bool)
            {
                this._item = (bool)value;
            }
            else
            {
                // A non-bool value becomes true whenever it is not null, so a boxed 0 sets the
                // flag to true.
                this._item = value != null;
            }
            // The base stores the raw object in _value, so the value property returns that object,
            // not _item.
            base.change(value);
        }

        public virtual bool isTrue()
        {
            return this._item;
        }

        public override void fromBuffer(ByteArray buffer)
        {
            // Only _item is loaded here; nothing is saved and no signal is dispatched.
            this._item = buffer.ReadBoolean();
        }

        protected override ByteArray _getBuffer()
        {
            var buffer = new ByteArray();
            buffer.WriteBoolean(this._item);
            return buffer;
        }
    }
}
