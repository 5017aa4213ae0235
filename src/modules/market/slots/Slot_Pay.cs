/*
 * Paid market slot that starts closed, takes canOpen from its pay config and may read an extra
 * timestamp.
 */
using Brirerix.confs.market;

namespace Brirerix.modules.market.slots
{
	public class Slot_Pay : Slot_Base
	{
		public virtual SlotData_Pay targetData { get { return _slotData as SlotData_Pay; } }
		public Slot_Pay (int id, int type) : base(id, type)
		{
			_isOpen = false;
		}

		/// <summary>
		/// Requires init to have supplied SlotData_Pay first; otherwise targetData is null when
		/// this is read.
		/// </summary>
		public override bool canOpen { get { return targetData.isAccept; }}

		public override void fromBuffer (ByteArray buffer)
		{
			base.fromBuffer (buffer);
			// The timestamp is read only when at least 4 bytes remain after the open flag.
			if(buffer != null && buffer.BytesAvailable >= 4)
				_timestamp = buffer.ReadInt ();
		}
	}
}
