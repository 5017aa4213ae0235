/*
 * Holds the state of a label tied to a party slot and the item in it, set from LabelParams_Party
 * through factoryMethod or read from a buffer after the base fields. _isEqualSign compares only
 * the slot index, so the item plays no part in matching.
 */
using System;
using Brirerix.items;

namespace Brirerix.modules.labels.data
{
	public class LabelStateInfo_Party : LabelStateInfo_Base
	{
		private int _slotId;
		private ItemPoint _item;
		
		public LabelStateInfo_Party (int id, int type):base(id, type)
		{
		}

		public virtual int slotId {
			get {
				return _slotId;
			}
		}

		public virtual ItemPoint item {
			get {
				return _item;
			}
		}

		protected override bool _isEqualSign (LabelParams labelParams)
		{
			LabelParams_Party temp = labelParams as LabelParams_Party;
			// A null or differently typed params object throws instead of returning false.
			if (temp == null)
				throw new System.ArgumentException ("params is not LabelParams_Party! params=" + labelParams);
			return temp.slotIndex == _slotId;
		}

		public override void factoryMethod (LabelParams labelParams)
		{
			LabelParams_Party temp = labelParams as LabelParams_Party;
			if (temp == null)
				throw new System.ArgumentException ("params is not LabelParams_Party! params=" + labelParams);
			_slotId = temp.slotIndex;
			_item = temp.item;
		}

		public override void fromBuffer (ByteArray buffer)
		{
			base.fromBuffer (buffer);
			// The slot is read as a single byte right after the base fields, followed by the item.
			_slotId = buffer.ReadByte ();
			_item = ItemUtils.fromBuffer(buffer);
		}
	}
}
