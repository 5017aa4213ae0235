using System;
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.dataProvider
{
    /// <summary>
    /// Exposes the join requests sent to the clan.
    /// </summary>
    public class ClanDataProvider_Requests : ClanDataProvider_ByData
    {
        public virtual ClanData_Request clanData
        {
            get { return _clanData as ClanData_Request; }
        }

        /// <summary>Null while no data is loaded or for an unknown id.</summary>
        public virtual ClanRequest getRequest(int requestId)
        {
            return clanData?.getRequest(requestId);
        }

        protected override Type _targetClass()
        {
            return typeof(ClanData_Request);
        }
    }
}
