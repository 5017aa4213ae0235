/*
 * Base market slot whose id and type are fixed at construction. fromBuffer reads only the open
 * flag, and init attaches config data. Slot_Pay overrides canOpen and fromBuffer to add its own
 * rules.
 */
using Brirerix.items;
using Brirerix.confs.market;
using Brirerix.confs;

namespace Brirerix.modules.market.slots
{
	public class Slot_Base
	{
		protected int _id;
		protected int _type;
		protected int _timestamp;
		protected SlotData_Base _slotData;
		/// <summary>
		/// Plain slots start open. Slot_Pay sets this to false in its constructor.
		/// </summary>
		protected bool _isOpen = true;

		public virtual bool isOpen { get { return _isOpen; } set{_isOpen = value; } }
		public virtual int id { get { return _id; } }
		public virtual int type { get { return _type; } }
		public virtual int timestamp { get { return _timestamp; } set { _timestamp = value; } }
		/// <summary>
		/// Base slots never report openable, so hasPrevCanOpenSlot ignores them.
		/// </summary>
		public virtual bool canOpen {get{ return false; }}
		public virtual SlotData_Base slotData {get {return _slotData; } }
		public Slot_Base (int id, int type)
		{
			_id = id;
			_type = type;
		}

		public virtual void fromBuffer (ByteArray buffer)
		{
			_isOpen = buffer.ReadBoolean ();
		}

		public virtual void init (SlotData_Base slotData)
		{
			_slotData = slotData;
		}

		public virtual void open()
		{
		}
	}
}
