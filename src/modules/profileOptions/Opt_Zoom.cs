/*
 * A zoom level where NaN means it has not been set. _savedZoom tracks the value last sent, so
 * save() sends only when the zoom has moved by more than 0.001 since then. The payload is the raw
 * float bits in 4 bytes.
 */
using System;
using Glib.utils;

namespace Brirerix.modules.profileOptions
{
    public class Opt_Zoom : Opt_Base
    {
        private float _savedZoom = float.NaN;
        private float _zoom = float.NaN;

        public Opt_Zoom(int id) : base(id)
        {
        }

        public bool ZoomIsSet
        {
            get { return !float.IsNaN(this._zoom); }
        }

        public float Zoom
        {
            get { return this._zoom; }

            set { change(value); }
        }

        public override object value
        {
            // Returns the float zoom instead of the base _value.
            get
            {
                return _zoom;
            }
        }

        public override void change(object value)
        {
            // Converts any input to float and uses the float overload, which has the tolerance
            // check.
            change(Convert.ToSingle(value));
        }

        public void change(float newZoom)
        {
            // A change smaller than 0.001 is ignored, with no save and no signal.
            if (Mat.isEqual(this._zoom, newZoom, 0.001f))
            {
                return;
            }

            this._zoom = newZoom;
            this._change();
        }

        /// <summary>
        /// This new method hides the base _change rather than overriding it. change(float) reaches
        /// it and saves through save() instead of calling _save directly.
        /// </summary>
        protected virtual void _change()
        {
            this.save();

            signals.OPTIONS_CHANGE.dispatch(this);
        }

        public void save()
        {
            // The server call is skipped when the current zoom is within 0.001 of the last saved
            // value.
            if (Mat.isEqual(this._savedZoom, this._zoom, 0.001f))
            {
                return;
            }

            this._savedZoom = this._zoom;
            this._save();
        }

        public override void fromBuffer(ByteArray buffer)
        {
            if (buffer != null && buffer.BytesAvailable >= 4)
            {
                this._zoom = buffer.ReadFloat();
                // A loaded value counts as already saved, so saving the same zoom again sends
                // nothing.
                this._savedZoom = this._zoom;
            }
        }

        override protected ByteArray _getBuffer()
        {
            var buffer = new ByteArray();
            // Written as the int bits of the float, which ReadFloat turns back into the same
            // value.
            buffer.WriteInt(this._zoom.FloatToIntBits());
            return buffer;
        }
    }
}
