/*
 * Tracks one state record per clan member, keyed by gid. updateState stores a record and
 * removeState drops it; both fire changeSgn with the gid when that signal exists, and call
 * _dispatchUpdate only on success. _updateData makes the stored records match another instance's,
 * using isEqual to decide which records to replace.
 */
using System.Collections.Generic;
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
   public class ClanData_UserState : ClanData_Base
   {
		public ClanData_UserState() { }

		private Dictionary<int, ClanUserState> _states = new Dictionary<int, ClanUserState>();

      private Signal<int> _changeSgn;
      public virtual Signal<int> changeSgn
      {
         get
         {
            if (_changeSgn == null) _changeSgn = new Signal<int>();
            return _changeSgn;
         }
      }

      public virtual ClanUserState getState(int gid)
      {
         return _states.Get(gid);
      }

      /// <summary>
      /// True only when the record stored under the same gid isEqual to the given one; the stored
      /// value passed to isEqual may be null.
      /// </summary>
      public virtual bool hasState(ClanUserState state)
      {
			if (state == null) return false;
	      var state1 = _states.Get(state.gid);
	      return state.isEqual(state1);
      }

      public virtual List<ClanUserState> statesToVector()
      {
	      List<ClanUserState> list = new List<ClanUserState>();
			foreach (ClanUserState state in _states.Values)
			{
				list.Add(state);
			}
	      return list;
      }
		
		public virtual void updateState(ClanUserState state)
		{
			if (_updateState(state))
			{
				_dispatchUpdate();
			}
		}
		/// <summary>
		/// Any non-null state replaces the stored one and counts as a change, even if it is equal.
		/// </summary>
		private bool _updateState(ClanUserState state)
      {
			if(state == null) return false;
			_states[state.gid] = state;
			if (_changeSgn != null)
			{
				_changeSgn.dispatch(state.gid);
			}
			return true;
      }

	   public virtual void removeState(ClanUserState state)
	   {
		   if (_removeState(state))
		   {
			   _dispatchUpdate();
		   }
	   }

	   private bool _removeState(ClanUserState state)
      {
         if(state == null) return false;
         int gid = state.gid;
	      var state1 = _states.Get(gid);
         // Removal needs the passed record to equal the stored one; a different state for the same
         // gid is left in place.
         if(!state.isEqual(state1)) return false;
         if(!_states.ContainsKey(gid)) return false;
         _states.Remove(gid);
         if (_changeSgn!=null)
				_changeSgn.dispatch(gid);
         return true;
      }

      protected override void _fromBuffer(ByteArray buffer)
      {
			base._fromBuffer(buffer);
			// Unlike the other lists, the count here is a single byte; each record is an int gid,
			// a byte state and an int timestamp.
			int size = buffer.ReadByte();
			for (int i = size; i > 0; i--)
			{
				ClanUserState state = new ClanUserState();
				state.gid = buffer.ReadInt();
				state.state = buffer.ReadByte();
				state.timestamp = buffer.ReadInt();
				_states[state.gid] = state;
			}
      }

      protected override void _updateData(ClanData_Base data)
      {
			base._updateData(data);
			var userStates = data as ClanData_UserState;
         if(userStates == null) return;
         
			var list = this.statesToVector();
			foreach (ClanUserState state in list)
			{
				if (!userStates._states.ContainsKey(state.gid))
				{
					// Passes the stored record, which equals itself, so _removeState's equality
					// check passes.
					_removeState(state);
				}
			}

			foreach (ClanUserState state in userStates._states.Values)
			{
				ClanUserState state1 = getState(state.gid);
				// A gid absent locally gives a null state1, which isEqual is expected to treat as
				// different, so new gids are added through _updateState.
				if (!state.isEqual(state1))
				{
					_updateState(state);
				}
			}
		}

   }
}
