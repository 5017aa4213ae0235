/*
 * Read-only description of a member state whose id and lifetime are set only by parse, from the
 * XML node's attributes.
 */
using Mivotix.Di;

namespace Brirerix.modules.clan.data
{
    public class ClanUserStateInfo
    {
        private int _id;
        private int _lifetime;
        public ClanUserStateInfo()
        {
        }
        
        public virtual int id
        {
            get
            {
                return this._id;
            }
        }
        public virtual int lifetime
        {
            get
            {
                return this._lifetime;
            }
        }

        /// <summary>
        /// Overwrites both fields on each call; the clans parser keys these by id, so a repeated id
        /// replaces the earlier entry.
        /// </summary>
        public virtual void parse(global::Glib.xml.XML xml)
        {
            this._id = xml.GetAttributeInt("id");
            this._lifetime = xml.GetAttributeInt("lifetime");
        }
    }
}
