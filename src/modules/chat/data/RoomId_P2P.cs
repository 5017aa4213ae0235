/*
 * Identifies a chat room between players by the list of their gids, which is kept in ascending
 * order. Because of that order, the same gids give the same uid whatever order they were added in.
 */
using System.Collections.Generic;

namespace Brirerix.modules.chat.data
{
    public class RoomId_P2P : RoomId
    {

        private List<int> _companions = new List<int>();

        //----------------------------------
        //    PUBLIC METHODS
        //----------------------------------
        
        public RoomId_P2P() : base()
        {
        }

        public override int type => RoomTypes.P2P_ROOM;

        /// <summary>
        /// With companions added as 7 and then 3, the list is [3, 7] and the uid is "room.1.3.7".
        /// </summary>
        public override string uid => "room." + type + "." + string.Join(".", _companions);

        public virtual List<int> companions => _companions;

        public virtual bool hasCompanion(int gid)
        {
            return _companions.IndexOf(gid) >= 0;
        }

        public virtual void addCompanion(int gid)
        {
            _companions.Add(gid);

            // The list is re-sorted after every add so that it stays ascending. Duplicate gids are
            // kept.
            _companions.Sort(_sort);
        }

        private int _sort(int a, int b)
        {
            if (a > b) return 1;
            if (a < b) return -1;
            return 0;
        }

        /// <summary>
        /// Returns the first companion, in ascending order, that differs from except_gid, or -1
        /// when there is none. For [3, 7] and except_gid 3, the result is 7.
        /// </summary>
        public virtual int getCompanion(int except_gid)
        {
            if (_companions == null) return -1;
            for(var i = 0; i < _companions.Count; i++)
            {
                var gid = _companions[i];
                if (gid != except_gid) return gid;
            }
            return -1;
        }

        /// <summary>
        /// Returns true only when every companion appears in users. An empty companion list gives
        /// true, and a null users list gives false.
        /// </summary>
        public virtual bool inUsersList(List<int> users)
        {
            if (users == null) return false;
            for(var i = 0; i < _companions.Count; i++)
            {
                var id = _companions[i];
                if (users.IndexOf(id) < 0) return false;
            }
            return true;
        }
    }
}
