using System.Collections.Generic;

namespace Brirerix.modules.clan.dataProvider
{
    /// <summary>
    /// The member data of a clan loaded together: members, their statuses and their states.
    /// </summary>
    public class ClanDataProvider_UsersPack : ClanDataProvider_ByPackData
    {
        public ClanDataProvider_UsersPack()
            : base(new List<ClanDataProvider_Base> { new ClanDataProvider_Users(), new ClanDataProvider_UsersStatus(), new ClanDataProvider_UsersState() })
        {
        }
    }
}
