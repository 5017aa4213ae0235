/*
 * Carries a string id, a string value and an integer timestamp, built by factoryMethod or read
 * from a buffer. Only update changes the value and timestamp afterwards.
 */
using Brirerix.items;

namespace Brirerix.modules.markers
{
	public class Marker
	{
		private string _id;
		private string _value;
		private int _timestamp;

		public virtual string id { get { return _id; } }
		public virtual string value { get { return _value; } }
		public virtual int timestamp { get { return _timestamp; } }
		
		public Marker ()
		{
		}

		public override string ToString ()
		{
			return "[Marker: id=" + _id + " value=" + _value + " timestamp=" + _timestamp + "]";
		}

		public virtual void update(string value, int timestamp)
		{
			_value = value;
			_timestamp = timestamp;
		}

		public virtual bool isEqual(Marker marker)
		{
			// A null argument gives false. The two markers must match on id, value and timestamp.
			return marker != null && marker.id == _id && marker.value == _value && marker.timestamp == _timestamp;
		}

		/// <summary>
		/// Reads the id string, the value string and then the int timestamp, in that order, so the
		/// buffer must be laid out the same way.
		/// </summary>
		public static Marker fromBuffer(ByteArray buffer)
		{
			string id = buffer.ReadString(true);
			string value = buffer.ReadString(true);
			int timestamp = buffer.ReadInt();
			return factoryMethod(id, value, timestamp);
		}

		public static Marker factoryMethod(string id, string value, int timestamp)
		{
			Marker marker = new Marker();
			marker._id = id;
			marker._value = value;
			marker._timestamp = timestamp;
			return marker;
		}
	}
}
