/*
 * Identifies a user by gid, by Pid, or by both; -1 means there is no gid and null means there is
 * no Pid.
 */
using Brirerix.model.account;

namespace Brirerix.modules.playerInfo.info
{
	public class UserID
	{
		private Pid _pid;
		private int _gid = -1;

		public UserID()
		{
		}

		public virtual int gid
		{
			get { return _gid; }
			set { _gid = value; }
		}

		public virtual Pid Pid
		{
			get { return _pid; }
			set { _pid = value; }
		}

		public virtual bool hasGid
		{
			get { return !(_gid == -1); }
		}

		public virtual bool hasSid
		{
			get { return !(_pid == null); }
		}

		public static UserID fromGid( int gid )
		{
			return new UserID {gid = gid};
		}

		public static UserID fromSid( Pid pid )
		{
			return new UserID {Pid = pid};
		}

		/// <summary>
		/// Returns true only when the gids match and either both Pids are null or this Pid's
		/// IsEqual accepts the other. For example, fromGid(5) compared with fromSid(p) fails
		/// because 5 differs from -1.
		/// </summary>
		public virtual bool isEqual( UserID userID )
		{
			if ( userID == null )
				return false;

			if ( gid != userID.gid )
				return false;

			if ( Pid != null && Pid.IsEqual(userID.Pid) == false )
				return false;

			if ( Pid == null && userID.Pid != null )
				return false;

			return true;
		}
	}
}
