/*
 * Keeps clan members keyed by gid, with each member's rank. Public add, remove and setRank call
 * private helpers that change the data, fire addSgn/removeSgn/rankChangedSgn with the gid if those
 * signals exist, and call _dispatchUpdate only when the helper reports a change. _updateData
 * removes members missing from another instance, adds new ones and copies rank for members on both
 * sides.
 */
using System.Collections.Generic;
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
   public class ClanData_Users : ClanData_Base
   {
		public ClanData_Users() { }

		private Dictionary<int, ClanUser> _users = new Dictionary<int, ClanUser>();

      public virtual Dictionary<int, ClanUser> users
      {
         get { return _users; }
      }

	   public virtual int userCount
	   {
		   get { return _users.Count; }
	   }


      private Signal<int> _addSgn;
      public virtual Signal<int> addSgn
      {
         get
         {
            if (_addSgn == null) _addSgn = new Signal<int>();
            return _addSgn;
         }
      }

      private Signal<int> _removeSgn;
      public virtual Signal<int> removeSgn
      {
         get
         {
            if (_removeSgn == null) _removeSgn = new Signal<int>();
            return _removeSgn;
         }
      }

      private Signal<int> _rankChangedSgn;
      public virtual Signal<int> rankChangedSgn
      {
         get
         {
            if (_rankChangedSgn == null) _rankChangedSgn = new Signal<int>();
            return _rankChangedSgn;
         }
      }

      public virtual ClanUser getUser(int gid)
      {
         return _users.Get(gid);
      }


	   public virtual void addUser(ClanUser user)
	   {
		   if (_addUser(user))
		   {
			   _dispatchUpdate();
		   }
	   }

	   /// <summary>
	   /// A repeated gid replaces the stored user and still fires addSgn.
	   /// </summary>
	   private bool _addUser(ClanUser user)
	   {
			if(user == null) return false;
			_users[user.gid] = user;
			if (_addSgn != null)
			{
				_addSgn.dispatch(user.gid);
			}
			return true;
	   }

	   public virtual void removeUser(int userGid)
	   {
		   if (_removeUser(userGid))
		   {
			   _dispatchUpdate();
		   }
	   }
	   private bool _removeUser(int userGid)
      {
         if(!_users.ContainsKey(userGid)) return false;
         _users.Remove(userGid);
         if (_removeSgn != null)
         {
            _removeSgn.dispatch(userGid);
         }
         return true;
      }

      protected override void _fromBuffer(ByteArray buffer)
      {
			base._fromBuffer(buffer);
			// Count is one byte; each member is an int gid, an int timestamp and a byte rank.
			// index is not read here.
			int size = buffer.ReadByte();
			for (int i = size; i > 0; i--)
			{
				ClanUser user = new ClanUser();
				user.gid = buffer.ReadInt();
				user.timestamp = buffer.ReadInt();
				user.rank = buffer.ReadByte();
				_users[user.gid] = user;
			}
      }

		/// <summary>
		/// True while fewer than limit members exist; for example limit 30 with 29 users gives 1
		/// &gt; 0, true, and with 30 users gives 0, false.
		/// </summary>
		public virtual bool hasFreeSpace(int limit)
		{
			return limit - userCount > 0;
		}
		
      protected override void _updateData(ClanData_Base data)
      {
         base._updateData(data);
         var dataClan = data as ClanData_Users;
         if(dataClan == null) return;

			// A copy is walked because _removeUser changes _users.
			var users = new List<ClanUser>();
			foreach (ClanUser user in _users.Values)
			{
				users.Add(user);
			}

			foreach (ClanUser user in users)
			{
				if (!dataClan._users.ContainsKey(user.gid))
				{
					_removeUser(user.gid);
				}
			}

			foreach (ClanUser user in dataClan._users.Values)
			{
				ClanUser u = getUser(user.gid);
				if (u == null)
				{
					_addUser(user);
				}
				else if (user.rank != u.rank)
				{
					_setRank(user.gid, user.rank);
				}
			}
		}

	   public virtual void setRank(int gid, int rank)
	   {
		   if (_setRank(gid, rank))
		   {
			   _dispatchUpdate();
		   }
	   }

		private bool _setRank(int gid, int rank)
        {
			var user = getUser(gid);
			// Unknown gids and unchanged ranks return false, so setRank skips _dispatchUpdate.
			if (user == null || user.rank == rank) return false;
			user.rank = rank;
			_rankChangedSgn?.dispatch(gid);
			return true;
		}

	    public int getRank(int gid)
	    {
		    var user = getUser(gid);
		    // Unknown gids give rank 0.
		    return user?.rank ?? 0;
	    }

	    public int getIndex(int gid)
	    {
		    var user = getUser(gid);
		    // Unknown gids give -1.
		    return user?.index ?? -1;
	    }
   }
}
