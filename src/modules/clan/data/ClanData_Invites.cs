/*
 * Keeps pending clan invites keyed by invite id. Public add/remove methods delegate to private
 * ones that change the dictionary, fire addedSgn/removedSgn with the invite id if those signals
 * exist, and return whether to call _dispatchUpdate. _fromBuffer loads entries without signals,
 * and _updateData reconciles with another instance by id, removing missing invites and adding new
 * ones.
 */
using System.Collections.Generic;
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
   public class ClanData_Invites : ClanData_Base
   {
      private Dictionary<int, ClanInvite> _invites = new Dictionary<int, ClanInvite>();

      public ClanData_Invites(){}

      public virtual Dictionary<int, ClanInvite> invites
      {
         get { return _invites; }
      }

		
		/// <summary>
		/// Walks the values to count them; with _invites non-null this equals _invites.Count.
		/// </summary>
		public virtual int invitesCount
		{
			get
			{
				int count = 0;
				if (_invites != null)
					foreach (ClanInvite u in _invites.Values)
					{
						count++;
					}
				return count;
			}
		}



      private Signal<int> _removedSgn;
      public virtual Signal<int> removedSgn
      {
         get
         {
            if (_removedSgn == null) _removedSgn = new Signal<int>();
            return this._removedSgn;
         }
      }

      private Signal<int> _addedSgn;
      public virtual Signal<int> addedSgn
      {
         get
         {
            if (_addedSgn == null) _addedSgn = new Signal<int>();
            return this._addedSgn;
         }
      }

      public virtual ClanInvite getInvite(int inviteId)
      {
         return _invites.Get(inviteId);
      }

		/// <summary>
		/// Linear scan; returns the first invite for that gid in enumeration order, or null.
		/// </summary>
		public virtual ClanInvite getInviteByGid(int gid)
		{
			foreach (ClanInvite invite in _invites.Values)
			{
				if (invite.gid == gid)
				{
					return invite;
				}
			}
			return null;
		}

		

      public virtual void removeInvite(int inviteId)
      {
         if (_removeInvite(inviteId))
         {
            _dispatchUpdate();
         }
      }
      private bool _removeInvite(int inviteId)
      {
         if(!_invites.ContainsKey(inviteId)) return false;
         _invites.Remove(inviteId);
         if(_removedSgn != null)
         {
            _removedSgn.dispatch(inviteId);
         }
         return true;
      }

      
      public virtual void addInvite(ClanInvite invite)
		{
			if (_addInvite(invite))
			{
				_dispatchUpdate();
			}
		}
      /// <summary>
      /// A repeated inviteId replaces the stored invite and still fires addedSgn.
      /// </summary>
      private bool _addInvite(ClanInvite invite)
      {
         if(invite == null) return false;
         _invites[invite.inviteId] = invite;
         if (_addedSgn != null)
         {
            _addedSgn.dispatch(invite.inviteId);
         }
         return true;
      }

		protected override void _fromBuffer(ByteArray buffer)
		{
			base._fromBuffer(buffer);
			// Layout: short count, then per invite an int id, int gid and int timestamp.
			int size = buffer.ReadShort();
			for (int i = size; i > 0; i--)
			{
				ClanInvite invite = new ClanInvite();
				invite.inviteId = buffer.ReadInt();
				invite.gid = buffer.ReadInt();
				invite.timestamp = buffer.ReadInt();
				_invites[invite.inviteId] = invite;
			}
		}

		protected override void _updateData(ClanData_Base data)
		{
			base._updateData(data);
			var dataClan = data as ClanData_Invites;
			if (dataClan == null) return;

			// The snapshot lets _removeInvite change _invites without breaking the enumeration.
			var list = new List<ClanInvite>();
			foreach (ClanInvite invite in _invites.Values)
			{
				list.Add(invite);
			}
			foreach (ClanInvite invite in list)
			{
				if (!dataClan._invites.ContainsKey(invite.inviteId))
				{
					_removeInvite(invite.inviteId);
				}
			}

			// Invites present on both sides are kept as they are, so field changes in the source
			// are not copied.
			foreach (ClanInvite invite in dataClan._invites.Values)
			{
				if (!_invites.ContainsKey(invite.inviteId))
				{
					_addInvite(invite);
				}
			}
		}



   }
}
