/*
 * Stores a key/value map as a flat int array of alternating keys and values. Only unsigned shorts
 * are read from the wire, and values are written as shorts.
 */
using System.Collections.Generic;

namespace Brirerix.modules.profileOptions
{
    public class Opt_ShopNotice : Opt_Base
	{
		int[] _data;
		public Opt_ShopNotice(int id):base(id)
		{
		}
		
		
		public Dictionary<int, int> GetData()
		{
			Dictionary<int, int> result = new Dictionary<int, int>();
			if (_data == null || _data.Length == 0) return result;
			// Pairs are read two at a time, so [3, 1, 7, 0] gives {3: 1, 7: 0}.
			for (int i = 0, len = _data.Length; i < len; i += 2)
			{
				result[_data[i]] =_data[i+1];
			}
			return result;
		}
		
		public void SetData(Dictionary<int, int> map)
		{
			// The array holds two ints per entry, so a map of 3 entries fills 6 slots.
			var t = new int[map.Count * 2];
			var i = 0;
			foreach(KeyValuePair<int,int> kvp in map)
			{
				t[i++] = kvp.Key;
				t[i++] = kvp.Value;
			}
			_data = t;
			// Replaces the whole array, then saves and dispatches OPTIONS_CHANGE.
			_save();
			signals.OPTIONS_CHANGE.dispatch(this);
		}

        public override void fromBuffer(ByteArray buffer)
		{
			if (buffer == null || buffer.BytesAvailable < 2) return;
			// The length counts ints, not pairs. Each int is read as an unsigned short, so values
			// fall in 0 to 65535.
			var l = buffer.ReadUnsignedShort();
			_data = new int[l];
			for (int j = 0; j < l; j++)
			{ 
				_data[j] = buffer.ReadUnsignedShort();
			}
		}

		override protected ByteArray _getBuffer()
		{
			var buffer = new ByteArray();
			
			// The length and each int are written as shorts, so values must fit in 16 bits to read
			// back unchanged.
			buffer.WriteShort(_data.Length);
			for (int i = 0; i < _data.Length; i++) 
			{
				buffer.WriteShort(_data[i]);
			}
			
			return buffer;
		}
	}
}
