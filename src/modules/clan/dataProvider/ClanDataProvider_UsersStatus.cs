/*
 * Reads members' statuses and pending status transitions out of the data the base class holds in
 * _clanData, each call falling back to NONE or false when clanData is null.
 */
using System;
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.dataProvider
{
    /// <summary>
    /// Exposes the members' statuses and the pending status transitions.
    /// </summary>
    public class ClanDataProvider_UsersStatus : ClanDataProvider_ByData
    {
        public virtual ClanData_UserStatus clanData
        {
            get { return _clanData as ClanData_UserStatus; }
        }

        /// <summary>ClanUserStatus.NONE while no data is loaded.</summary>
        public virtual int getUserStatus(int gid)
        {
            return clanData == null ? ClanUserStatus.NONE : clanData.getUserStatus(gid);
        }

        public virtual bool hasTransition(ClanUserStatus_Transition transition)
        {
            // A null transition gives false here too, since ClanData_UserStatus.hasTransition
            // checks for it.
            return clanData != null && clanData.hasTransition(transition);
        }

        protected override Type _targetClass()
        {
            return typeof(ClanData_UserStatus);
        }
    }
}
