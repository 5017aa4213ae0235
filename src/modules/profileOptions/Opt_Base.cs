/*
 * The base for a profile option, identified by an int id with a generic value. change() stores a
 * new value and calls _change, which first sends the option through the server bridge and then
 * dispatches OPTIONS_CHANGE. toBuffer writes the id, then the payload length, then the bytes that
 * the subclass builds in _getBuffer. Subclasses must override fromBuffer to load their own
 * payload.
 */
using Brirerix.comps;
using Brirerix.net.bridge;
using System;
using Mivotix.Di;

namespace Brirerix.modules.profileOptions
{
    public class Opt_Base
    {
        [Inject] public SignalMng signals;
        [Inject] public INetBridge_Utils srv;

        protected int _id;
        protected object _value;

        public Opt_Base(int id)
        {
            _id = id;
        }

        public virtual string key
        {
            get
            {
                return _id.ToString();
            }
        }

        public virtual int id
        {
            get { return _id; }
        }

        public virtual object value
        {
            get
            {
                return _value;
            }
        }

        public virtual void change(object value)
        {
            // Values are compared by reference as objects, so passing a value type again boxes it
            // anew and does not count as equal.
            if (value == _value)
            {
                return;
            }

            _value = value;
            _change();
        }

        protected virtual void _change()
        {
            // The server request is issued before listeners are notified.
            _save();
            signals.OPTIONS_CHANGE.dispatch(this);
        }

        protected virtual void _save()
        {
            srv.ChangeOption(this);
        }

        public virtual void toBuffer(ByteArray buffer)
        {
            buffer.WriteShort(_id);
            var data = _getBuffer();
            // A null payload writes length 0 and no bytes. For example, an Opt_Int writes its id,
            // then 4, then four bytes.
            buffer.WriteShort(data?.Length ?? 0);
            if (data != null)
            {
                // The payload is rewound before its bytes are copied into the outer buffer.
                data.Position = 0;
                buffer.WriteBytes(data, 0, data.Length);
            }
        }

        protected virtual ByteArray _getBuffer()
        {
            return null;
        }

        public virtual void fromBuffer(ByteArray buffer)
        {
            // A subclass that does not override this throws when it is loaded from server data.
            throw new Exception("Method should be override!!!");
        }

        public override string ToString()
        {
            return $"Option: id={_id} / value={_value}";
        }
    }
}
