/*
 * Holds this player's received and sent invites in two maps keyed by uid. It offers lookups by
 * uid, plus filtered lists of sent invites either by invite id or by receiver.
 */
using Glib.utils;
using System.Collections.Generic;
using Brirerix.model.account;
namespace Brirerix.modules.invites.data
{
	public class InviteStateInfo
	{
		public Dictionary<int,InviteModel> receiver_invites =new Dictionary<int, InviteModel>();
		public Dictionary<int,InviteModel> sender_invites =new Dictionary<int, InviteModel>();
		
		public virtual InviteModel getSenderInvite(int uid)
		{
			return sender_invites.Get(uid);
		}
		public virtual InviteModel getReceiverInvite(int uid)
		{
			return receiver_invites.Get(uid);
		}
		
		/// <summary>
		/// A state of -1 means any state; otherwise only exact matches are kept, so state 1 returns
		/// only HANDLED models. Returns a new empty list when nothing matches.
		/// </summary>
		public virtual List<InviteModel> getSenderInvites_byId(int id,int state=-1)
		{
			List<InviteModel> out_l =new List<InviteModel>();
			foreach(var model in sender_invites.Values)
			{
				if(model.id == id)
				{
					if(state == -1 || state == model.state)
					{
						out_l.Add(model);
					}
				}
			}
			return out_l;
		}
		public virtual List<InviteModel> getSenderInvites_bySid(Pid pid,int state=-1)
		{
			List<InviteModel> out_l =new List<InviteModel>();
			foreach(var model in sender_invites.Values)
			{
				// Receivers are matched with Pid.IsEqual against the given pid, then the same
				// optional state filter applies.
				if(model.receiver.IsEqual(pid))
				{
					if(state == -1 || state == model.state)
					{
						out_l.Add(model);
					}
				}
			}
			return out_l;
		}
	}
}
