/*
 * Help request of type 0 that carries one item point, read after the shared request fields.
 */
using Mivotix.Di;
using Brirerix.items;

namespace Brirerix.modules.clan.data.helpRequest
{
    public class ClanHelpRequest_Academy:ClanHelpRequest_Base
    {
        private ItemPoint _item;
        public ClanHelpRequest_Academy():base(0)
        {
        }

        public override ItemPoint item
        {
            get
            {
                return this._item;
            }
        }

        /// <summary>
        /// The base fields come first in the buffer, so they must be read before the item.
        /// </summary>
        public override void fromBuffer(ByteArray buffer)
        {
            base.fromBuffer(buffer);
            this._item = ItemUtils.fromBuffer(buffer);
        }
    }
}
