/*
 * State for an invite event: current level, invites keyed by uid, and optional final awards.
 * Adding an invite, spending one and changing the level each fire a lazily created signal, which
 * is skipped if no one has requested it. fromBuffer fills all of this from a server buffer after
 * the base fields.
 */
using System.Collections.Generic;
using Brirerix.model.account;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.modules.events.data
{
	public class EventStateInfo_Invite : EventStateInfo_Base
	{
		private Signal _LEVEL_UP;
		private Signal<int> _INVITE_ADDED;
		private Signal<int> _INVITE_SPENDED;

		private int _level = 0;
		public virtual int level
		{	
			get{ return _level; }
			set{
				// Only a real change fires LEVEL_UP.
				if(_level==value)
					return;

				_level = value;

				if(_LEVEL_UP!=null)
					_LEVEL_UP.dispatch();
			}
		}


		public List<ItemPoint> finalAwards = null;

		private Dictionary<int, InviteLink> _invites = new Dictionary<int, InviteLink>();

		public virtual Signal LEVEL_UP
		{
			get{
				if(_LEVEL_UP==null)
					_LEVEL_UP = new Signal();

				return _LEVEL_UP;
			}
		}

		public virtual Signal<int> INVITE_ADDED
		{
			get{
				if(_INVITE_ADDED==null)
					_INVITE_ADDED = new Signal<int>();

				return _INVITE_ADDED;
			}
		}

		public virtual Signal<int> INVITE_SPENDED
		{
			get{
				if(_INVITE_SPENDED==null)
					_INVITE_SPENDED = new Signal<int>();

				return _INVITE_SPENDED;
			}
		}


		public EventStateInfo_Invite (int id) : base(id)
		{
		}


		public virtual void addInvite(InviteLink invite)
		{
			if(invite==null)
				return;

			// An invite with the same uid replaces the stored link.
			_invites[invite.uid] = invite;

			if(_INVITE_ADDED!=null)
				_INVITE_ADDED.dispatch(invite.uid);
		}

		public virtual void spendInvite(int inviteUid)
		{
			InviteLink invite;
			_invites.TryGetValue(inviteUid, out invite);
			// Only a WAIT invite can be spent. Unknown uids and already spent invites are ignored
			// without a signal.
			if(invite==null || invite.state!=InviteLink.WAIT)
				return;

			invite.state = InviteLink.SPENDED;

			if(_INVITE_SPENDED!=null)
				_INVITE_SPENDED.dispatch(inviteUid);
		}

		public virtual InviteLink getInvite(int inviteUid)
		{
			// The indexer throws KeyNotFoundException for an unknown uid, unlike spendInvite,
			// which ignores it.
			return _invites[inviteUid];
		}

		public virtual List<InviteLink> getInvites(int state)
		{
			List<InviteLink> ret = new List<InviteLink>();
			foreach(InviteLink i in _invites.Values)
			{
				// -1 is a wildcard that returns every invite; getInvites(InviteLink.SPENDED)
				// returns only spent ones.
				if(i.state==state || state==-1)
					ret.Add(i);
			}

			return ret;
		}

		public List<InviteLink> getInvites()
		{
			return getInvites(-1);
		}


		public override void fromBuffer (ByteArray buffer)
		{
			base.fromBuffer (buffer);

			// Goes through the property, so a changed level fires LEVEL_UP. Invites read below are
			// stored directly, without INVITE_ADDED.
			level = buffer.ReadByte();

			// A short count, then per invite: int uid, byte state, short id and a Pid.
			int inviteCount = buffer.ReadShort();
			for(;inviteCount>0;inviteCount--)
			{
				InviteLink invite = new InviteLink();

				invite.uid = buffer.ReadInt();
				invite.state = buffer.ReadByte();
				invite.id = buffer.ReadShort();

				invite.Pid = Pid.fromBuffer(buffer);

				_invites[invite.uid] = invite;
			}

			// A boolean flag, then a short item count, comes before the award list.
			bool awardIsEnter = buffer.ReadBoolean();
			if(awardIsEnter)
				finalAwards = ItemUtils.fromBufferToList(buffer.ReadShort(), buffer);
		}
	}
}
