/*
 * Invite-event config: invite definitions with awards, per-level exchanges, a message pool and
 * display texts.
 */
using System.Collections.Generic;
using Brirerix.confs;

namespace Brirerix.modules.events.data
{
	public class EventModel_Invite : EventModel_Base
	{
		public List<EventInviteModel> invites = new List<EventInviteModel>();

        public List<InviteLevelModel> levels = new List<InviteLevelModel>();

        public List<string> invite_messages = new List<string>();

        public string finishBrend;
        public string finishTitle;
        public string finishInfoAwards;
        public string finishInfoNormal;

        public string mainTitle;
        public string mainInfo;
        public string mainBrend;

        public virtual string getInviteMessage()
        {
            // Picks a random message, or returns an empty string when the pool is null or empty.
            return invite_messages!=null && invite_messages.Count>0 ? Mat.RandomElement<string>(invite_messages) : string.Empty;
        }

        public virtual EventInviteModel getInvite(int inviteId)
		{
            // Linear search that returns the first invite with a matching id, or null.
            foreach (var i in invites)
                if (i.id == inviteId)
                    return i;

			return null;
		}

        public virtual InviteLevelModel getLevel(int level)
        {
            // Out-of-range levels clamp to the last level. With 3 levels, getLevel(5) and
            // getLevel(-1) both return levels[2]. An empty list throws.
            return level >= 0 && level < levels.Count ? levels[level] : levels[levels.Count - 1];
        }
    }
}
