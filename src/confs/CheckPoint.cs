/*
 * An immutable key, value and timestamp record, built either from arguments or from a byte buffer.
 */
using Glib.xml;

namespace Brirerix.confs 
{
	public class CheckPoint
	{
		private string 	_key;
		private int 	_value;
		private int 	_timestamp;

		public virtual string key 		{ get { return _key; } }
		public virtual int value 		{ get { return _value; } }
		public virtual int timestamp 	{ get { return _timestamp; } }

		public static CheckPoint factoryMethod(string key, int value, int timestamp) 
		{
			CheckPoint point = new CheckPoint ();
			point._key 		= key;
			point._value 	= value;
			point._timestamp= timestamp;

			return point;
		}

		/// <summary>
		/// Fields are read as key string, then value int, then timestamp int, so the buffer must
		/// have been written in that order.
		/// </summary>
		public static CheckPoint fromBuffer(ByteArray buffer) 
		{
			CheckPoint point 	= new CheckPoint ();
			point._key 			= buffer.ReadString(true);
			point._value 		= buffer.ReadInt();
			point._timestamp 	= buffer.ReadInt();
			
			return point;
		}
	}

}
