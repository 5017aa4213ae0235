/*
 * Holds invite configs in a list in the order they were added. Lookups by id scan that list, and
 * lifetime is a plain public field.
 */
using Glib.utils;
using System.Collections.Generic;
using Brirerix.modules.invites.data;

namespace Brirerix.confs.info_mng {
    public class InvitesInfoManager : ModuleInfoManager {
		public InvitesInfoManager() {

		}

		private List<InviteInfo> _invitesInfo = new List<InviteInfo>();

		public virtual void addInviteInfo(InviteInfo model)
        {
			_invitesInfo.Add(model);
        }

		/// <summary>
		/// Linear scan that returns the first invite with a matching id, so any later duplicates
		/// are never found. Returns null when nothing matches.
		/// </summary>
		public virtual InviteInfo getInviteInfo(int inviteId)
        {
			foreach (var invite in _invitesInfo)
            {
				if( invite.id == inviteId)
                {
					return invite;
                }
            }
			return null;
        }

		/// <summary>
		/// Keeps the order of inviteIds and drops ids without a match. An id that appears twice
		/// gives the same invite twice.
		/// </summary>
		public virtual List<InviteInfo> getInvitesInfo(List<int> inviteIds)
        {
			var ret = new List<InviteInfo>();
			foreach(var invId in inviteIds)
            {
				var info = getInviteInfo(invId);
				if(info != null)
                {
					ret.Add(info);
                }
            }
			return ret;
        }

		public int lifetime;
	}
}
