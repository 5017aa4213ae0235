/*
 * Saved state for one event: its id, a timestamp and a state value whose changes are signalled.
 */
using org.osflash.signals;

namespace Brirerix.modules.events.data
{
	public class EventStateInfo_Base
	{
		private Signal _STATE_CHANGED;

		private int _id = 0;
		public virtual int id
		{	
			get{ return _id; }
		}

		private int _timestamp = 0;
		public virtual int timestamp
		{	
			get{ return _timestamp; }
			set{ _timestamp = value; }
		}

		private int _state = 0;
		public virtual int state
		{	
			get{ return _state; }
			// Only a real change dispatches, and only if STATE_CHANGED has already been requested.
			set{
				if(_state==value)
					return;

				_state = value;

				if(_STATE_CHANGED!=null)
					_STATE_CHANGED.dispatch();
			}
		}

		public virtual Signal STATE_CHANGED
		{
			get{
				if(_STATE_CHANGED==null)
					_STATE_CHANGED = new Signal();

				return _STATE_CHANGED;
			}
		}


		public EventStateInfo_Base (int id)
		{
			_id = id;
		}


		/// <summary>
		/// Reads an int timestamp, then one byte of state. It writes the fields directly, so no
		/// STATE_CHANGED fires.
		/// </summary>
		public virtual void fromBuffer(ByteArray buffer)
		{
			_timestamp = buffer.ReadInt();
			_state = buffer.ReadByte();
		}
	}
}
