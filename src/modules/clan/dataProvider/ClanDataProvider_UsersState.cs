/*
 * Reads members' states out of the data the base class holds in _clanData; every lookup first goes
 * through clanData, so a missing load gives null or false.
 */
using System;
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.dataProvider
{
    /// <summary>
    /// Exposes the members' states (such as bans).
    /// </summary>
    public class ClanDataProvider_UsersState : ClanDataProvider_ByData
    {
        public virtual ClanData_UserState clanData
        {
            // The as cast yields null, not an exception, when _clanData holds another class.
            get { return _clanData as ClanData_UserState; }
        }

        public virtual ClanUserState getState(int gid)
        {
            return clanData?.getState(gid);
        }

        /// <summary>False while no data is loaded.</summary>
        public virtual bool hasState(ClanUserState state)
        {
            return clanData != null && clanData.hasState(state);
        }

        protected override Type _targetClass()
        {
            return typeof(ClanData_UserState);
        }
    }
}
