/*
 * Exposes a clan's conditions data (type, level, reputation and academy level) as plain ints, read
 * from the ClanData_Conditions object the base provider holds.
 */
using Brirerix.modules.clan.data;
using System;
namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_Conditions : ClanDataProvider_ByData
    {
        #region properties

        public virtual ClanData_Conditions clanData
        {
            get { return _clanData as ClanData_Conditions; }
        }
        public virtual int type
        {
            // Without data, type reports -1 while the other values fall back to 0.
            get { return clanData == null ? -1 : (int)clanData.type; }
        }

        public virtual int level
        {
            get { return clanData == null ? 0 : (int)clanData.level; }
        }

        public virtual int reputation
        {
            get { return clanData == null ? 0 : (int)clanData.reputation; }
        }

        public virtual int academyLevel
        {
            get { return clanData == null ? 0 : (int)clanData.academyLevel; }
        }
        #endregion


        protected override Type _targetClass()
        {
            return typeof(ClanData_Conditions);
        }
    }
}
