/*
 * Gives typed access to the clan members held by the base provider; count and lookup return 0 or
 * null while no ClanData_Users is loaded.
 */
using System;
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.dataProvider
{
    /// <summary>
    /// Exposes the clan members.
    /// </summary>
    public class ClanDataProvider_Users : ClanDataProvider_ByData
    {
        public virtual ClanData_Users clanData
        {
            get { return _clanData as ClanData_Users; }
        }

        public virtual int userCount
        {
            get { return clanData == null ? 0 : clanData.userCount; }
        }

        public virtual ClanUser getUser(int gid)
        {
            return clanData?.getUser(gid);
        }

        /// <summary>
        /// Tells the base which data class this provider serves.
        /// </summary>
        protected override Type _targetClass()
        {
            return typeof(ClanData_Users);
        }
    }
}
