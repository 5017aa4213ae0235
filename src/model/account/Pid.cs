/*
 * Player identity made of a platform type and a uid, with a key string, equality checks and
 * byte-buffer serialisation. Gid is stored separately, defaults to -1 and plays no part in
 * equality or serialisation.
 */
using System;

namespace Brirerix.model.account
{
	public class Pid
	{
		private int     _platformType;
		private string  _uid;
		private int     _gid = -1;

		public Pid()
		{
		}

		public string  Key
		{
			get
			{
				// Example: platform 2 with uid "abc" gives "2_abc".
				return  this._platformType + "_" + this._uid;
			}
		}

		public int PlatformType
		{
			get
			{
				return  this._platformType;
			}
		}

		public override string  ToString()
		{
			return  this.Key;
		}

		#region properties

		public virtual string Uid {
			get {
				return _uid;
			}

			set {
				_uid = value;
			}
		}

		[Obsolete]
		public virtual int Gid {
			get {
				return this._gid;
			}
			set {
				_gid = value;
			}
		}

		#endregion

		/// <summary>
		/// Compares platform type and uid only. A null argument counts as unequal.
		/// </summary>
		public virtual bool IsEqual(Pid pid)
		{
			if (pid == null)
			{
				return  false;
			}

			if (this._platformType != pid.PlatformType) {
				return  false;
			}

			if (this._uid != pid.Uid) {
				return  false;
			}

			return  true;
		}

		public static Pid factoryMethod(int socialNet, string uid)
		{
			return new Pid {_platformType=socialNet, _uid = uid};
		}

		public static Pid fromBuffer(ByteArray buffer)
		{
			// Reads a byte and then a string, the same order toBuffer writes them.
			return new Pid {_platformType=buffer.ReadByte(), _uid= buffer.ReadString(true)};
		}

		public static bool IsEqual(Pid a, Pid b)
		{
			// The same reference, including both being null, counts as equal.
			if (a == b)
			{
				return  true;
			}

			if (a == null)
			{
				return  false;
			}
			
			if (b == null)
			{
				return  false;
			}

			return a.PlatformType == b.PlatformType && a.Uid == b.Uid;
		}

		public virtual void toBuffer(ByteArray buffer)
		{
			buffer.WriteByte(this._platformType);
			buffer.WriteString(this._uid, true);
		}
	}
}
