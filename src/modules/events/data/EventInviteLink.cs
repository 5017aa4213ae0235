/*
 * Links an event id to an invite and provides a null-aware equality check.
 */
namespace Brirerix.modules.events.data
{
	public class EventInviteLink
	{
		public int eventId;
		public InviteLink invite;

		public EventInviteLink ()
		{
		}


		/// <summary>
		/// The same reference or two nulls match. Otherwise the event ids must be equal and the
		/// invites must be both null or share a uid.
		/// </summary>
		public static bool equal(EventInviteLink a, EventInviteLink b){
			if(a==b)
				return true;
			if(a!=null && b==null)
				return false;
			if(a==null && b!=null)
				return false;

			if(a.eventId!=b.eventId)
				return false;

			if(a.invite!=null && b.invite==null)
				return false;
			if(a.invite==null && b.invite!=null)
				return false;
			if(a.invite==null && b.invite==null)
				return true;

			if(a.invite.uid!=b.invite.uid)
				return false;

			return true;
		}
	}
}
