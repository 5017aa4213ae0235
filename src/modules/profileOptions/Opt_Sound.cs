/*
 * A volume option kept in _value as a float meant to lie in 0 to 1. On the wire it is an int
 * percentage.
 */
using System;

namespace Brirerix.modules.profileOptions
{
    public class Opt_Sound : Opt_Base
	{
		public Opt_Sound(int id, float volume):base(id)
		{
            _value = volume;
        }
		
		public virtual float volume
		{
			get
			{
				// _value is converted on each read, so the boxed value from the constructor or
				// from change comes back as a float.
				return Convert.ToSingle(_value);
			}
			set
			{
				// Setting the volume goes through change, which saves and dispatches.
				change(value);
			}
		}

        public override void fromBuffer(ByteArray buffer)
		{
			if (buffer != null && buffer.BytesAvailable >= 4)
			{
				// A stored 75 becomes 0.75.
				var volume = Convert.ToSingle(buffer.ReadInt()) / 100f;
				_value = volume;
				if (volume < 0)
				{
                    // Out-of-range values are clamped through the setter, which saves again. For
                    // example, 150 reads as 1.5, then becomes 1 and is sent to the server.
                    this.volume = 0;
				}
				else if (volume > 1)
				{
                    this.volume = 1;
				}
			}
		}

        override protected ByteArray _getBuffer()
		{
			var buffer = new ByteArray();
			// The cast truncates, so 0.756 is written as 75.
			buffer.WriteInt((int)(this.volume * 100));
			return buffer;
		}
	}
}
