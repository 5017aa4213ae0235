/*
 * Help request of type 1 tied to an order slot. After the base fields it reads the order uid, slot
 * index, slot count, an item point and a timeout. Of these, only the timeout can be changed after
 * decoding.
 */
using Mivotix.Di;
using Brirerix.items;
using Glib;
using UnityEngine;

namespace Brirerix.modules.clan.data.helpRequest
{
    //party
    public class ClanHelpRequest_Party:ClanHelpRequest_Base
    {
        private int _orderUid;
        private int _slots;
        private int _slotIndex;

        private ItemPoint _item;

        private int _timeout;

        public ClanHelpRequest_Party():base(1)
        {
        }

        public override ItemPoint item
        {
            get
            {
                return this._item;
            }
        }

        public virtual int orderUid
        {
            get
            {
                return this._orderUid;
            }
        }

        public virtual int slotIndex
        {
            get
            {
                return this._slotIndex;
            }
        }

        public virtual int timeout
        {
            get
            {
                return this._timeout;
            }
          set
            {
                this._timeout = value;
            }
        }

        public virtual int slots
        {
            get
            {
                return this._slots;
            }
        }

        /// <summary>
        /// Order matters: order uid int, slot index byte, slot count byte, item, then timeout int,
        /// all after the base fields.
        /// </summary>
        public override void fromBuffer(ByteArray buffer)
        {
            base.fromBuffer(buffer);

            this._orderUid =buffer.ReadInt();
            this._slotIndex =buffer.ReadByte();
            this._slots = buffer.ReadByte();
            this._item = ItemUtils.fromBuffer(buffer);
            this._timeout = buffer.ReadInt();
        }


        /// <summary>
        /// Reads only the base fields and the item, so the order uid, slot fields and timeout keep
        /// their default of zero.
        /// </summary>
        public virtual void fromBuffer_test(ByteArray buffer)
        {
            base.fromBuffer(buffer);
            this._item = ItemUtils.fromBuffer(buffer);
        }
    }
}
