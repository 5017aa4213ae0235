using System.Collections.Generic;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// The player's own clan invites keyed by inviteId; ADD and REMOVE carry the inviteId.
	/// </summary>
	public class ClanDataClientInvites
	{
		public Signal<int> ADD = new Signal<int>();
		public Signal<int> REMOVE = new Signal<int>();

		private Dictionary<int, ClanClientInvite> _invites = new Dictionary<int, ClanClientInvite>();

		public virtual Dictionary<int, ClanClientInvite> invites
		{
			get { return _invites; }
		}

		/// <summary>A copy, so callers may remove while walking it.</summary>
		public virtual List<ClanClientInvite> invitesToVector
		{
			get { return new List<ClanClientInvite>(_invites.Values); }
		}

		public virtual ClanClientInvite getInvite(int inviteId)
		{
			ClanClientInvite item;
			return _invites.TryGetValue(inviteId, out item) ? item : null;
		}

		/// <summary>
		/// Replaces an entry with the same id; null is ignored.
		/// </summary>
		public virtual void addInvite(ClanClientInvite item)
		{
			if (item == null)
				return;
			_invites[item.inviteId] = item;
			ADD.dispatch(item.inviteId);
		}

		/// <summary>
		/// REMOVE fires only when the id was present.
		/// </summary>
		public virtual bool removeInvite(int inviteId)
		{
			if (!_invites.Remove(inviteId))
				return false;
			REMOVE.dispatch(inviteId);
			return true;
		}
	}
}
