/*
 * Collects the products for one recipe entry. The uid and recipe id go out as ints and the recipe
 * index as a short, and the items in the reply are delivered as a list.
 */
using Glib.socket;
using org.osflash.signals;
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_252_SerialCraft_GetProducts : SocketRequest_Adv
    {
        public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();
        
        private List<ItemPoint> _awards;

        public SR_252_SerialCraft_GetProducts(int uid, int recipeId, int recipeIndex) :
            base(252)
        {
            _sendBuffer.WriteInt(uid);
            _sendBuffer.WriteInt(recipeId);
            _sendBuffer.WriteShort(recipeIndex);
        }
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_awards);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            
            // After a short count, ItemUtils.fromBuffer reads the products one at a time. _awards
            // is created only here, so it is null until a reply is handled.
            int count = receiveBuffer.ReadShort();
            _awards = new List<ItemPoint>();

            for (; count > 0; --count)
                _awards.Add(ItemUtils.fromBuffer(receiveBuffer));
        }
    }
}
