/*
 * Users area access state read from a buffer: a boolean, then an activation timestamp int present
 * only when access is granted; otherwise the old timestamp stays.
 */
namespace Brirerix.modules.users_area.data
{
	public class UsersArea_StateInfo : IAccessableInfo
	{
		private bool _isAccess;
		private int _timestampActivate;

		public UsersArea_StateInfo ()
		{
		}

		public virtual bool isAccess
		{
			get { return _isAccess; }
			set { _isAccess = value; }
		}
		
		public virtual int timestampActivate
		{
			get { return _timestampActivate; }
			set { _timestampActivate = value; }
		}

		public virtual void fromBuffer (ByteArray buffer)
		{
			_isAccess = buffer.ReadBoolean ();
			if (_isAccess) {
				_timestampActivate = buffer.ReadInt ();
			}
		}
	}
}
