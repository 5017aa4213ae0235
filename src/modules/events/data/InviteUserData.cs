/*
 * Identifies the user targeted by an invite and provides a null-aware equality check.
 */
using Brirerix.modules.playerInfo.info;

namespace Brirerix.modules.events.data
{
	public class InviteUserData
	{
		public int inviteId;
		public int eventId = -1;
		public UserID userID;

		
		public InviteUserData ()
		{
		}


		/// <summary>
		/// inviteId is not compared. Equal event ids plus users that are both null or isEqual are
		/// enough for a match.
		/// </summary>
		public static bool isEqual(InviteUserData a, InviteUserData b){
			if(a==b)
				return true;
			if(a!=null && b==null)
				return false;
			if(a==null && b!=null)
				return false;

			if(a.eventId!=b.eventId)
				return false;

			if(a.userID!=null && b.userID==null)
				return false;
			if(a.userID==null && b.userID!=null)
				return false;

			if(a.userID!=null && !a.userID.isEqual(b.userID))
				return false;

			return true;
		}
	}
}
