/*
 * Holds the state of a label tied to a balancer slot and the item in it. The state is filled
 * either from LabelParams_Balancer through factoryMethod or from a binary buffer through
 * fromBuffer, which reads after the base fields. _isEqualSign matches params by balancer id and
 * slot index only, so the item never affects matching.
 */
using System;
using Brirerix.items;

namespace Brirerix.modules.labels.data
{
	public class LabelStateInfo_Balancer : LabelStateInfo_Base
	{
		private int _balancerId;
		private int _slotId;
		private ItemPoint _item;
		
		public LabelStateInfo_Balancer (int id, int type):base(id, type)
		{
		}

		public virtual int balancerId {
			get {
				return _balancerId;
			}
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
			LabelParams_Balancer temp = labelParams as LabelParams_Balancer;
			// Any other params type, including null, throws instead of comparing as unequal.
			if (temp == null)
				throw new System.ArgumentException ("params is not LabelParams_Balancer! params=" + labelParams);
			return temp.balancerId == _balancerId && temp.slotIndex == _slotId;
		}

		public override void factoryMethod (LabelParams params__)
		{
			LabelParams_Balancer temp = params__ as LabelParams_Balancer;
			if (temp == null)
				throw new System.ArgumentException ("params is not LabelParams_Balancer! params=" + params__);
			_balancerId = temp.balancerId;
			_slotId = temp.slotIndex;
			_item = temp.item;
		}

		public override void fromBuffer (ByteArray buffer)
		{
			base.fromBuffer (buffer);
			// Read order matters: the balancer id as a short, the slot as a byte, then the item,
			// all after the fields the base class consumed.
			_balancerId = buffer.ReadShort ();
			_slotId = buffer.ReadByte ();
			_item = ItemUtils.fromBuffer(buffer);
		}
	}
}
