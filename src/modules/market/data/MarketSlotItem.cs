/*
 * Per-slot record of a market good, giving slot id, state and timestamp.
 */
using Brirerix.modules.market.slots;

namespace Brirerix.modules.market.data
{
	public class MarketSlotItem
	{
		private int _slotId;
		private int _state;
		private int _timestamp;

		public virtual int slotId { get { return _slotId; } set{_slotId = value; } }
		public virtual int state { get { return _state; } set{_state = value; } }
		public virtual int timestamp { get { return _timestamp; } set{_timestamp = value; } }
		/// <summary>
		/// The object initializer runs in source order, so the short slot id, the byte state and
		/// the int timestamp are read in exactly that sequence.
		/// </summary>
		public static MarketSlotItem fromBuffer (ByteArray buffer)
		{
			return new MarketSlotItem() {
				_slotId = buffer.ReadShort(),
				_state = buffer.ReadByte(),
				_timestamp = buffer.ReadInt()
			};
		}
	}
}
