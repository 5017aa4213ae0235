/*
 * Identifies a clan status or rank by an id plus a type flag, where type 0 is a status and 1 is a
 * rank. The uid joins both so that each kind gets its own key.
 */
using Mivotix.Di;

namespace Brirerix.modules.clan.data
{
    public class ClanStatusItem
    {
        public const int STATUS = 0;
        public const int RANK = 1;

        public int id;
        public int type;

        public ClanStatusItem()
        {
        }
        
        public virtual string uid
        {
            get
            {
                return createUid(this.id, this.type);
            }
        }

        public virtual bool isStatus
        {
            get
            {
                return this.type == 0;
            }
        }

        public virtual bool isRank
        {
            get
            {
                return this.type == 1;
            }
        }

        /// <summary>
        /// The type comes first, so rank(3) gives "1/3" and status(3) gives "0/3"; equal ids of the
        /// two kinds never share a key.
        /// </summary>
        public static string createUid(int id, int type)
        {
            return type + "/" + id;
        }
        
        public static ClanStatusItem status(int id)
        {
            return new ClanStatusItem() { id = id, type = 0 };
        }

        public static ClanStatusItem rank(int id)
        {
            return new ClanStatusItem() { id = id, type = 1 };
        }
    }
}
