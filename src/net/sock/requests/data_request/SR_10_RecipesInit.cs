/*
 * Reads a short count of recipe records and builds a RecipeModel for each, then dispatches the
 * list through COMPLETE. Each record is an int uid, a short recipe id, an int timer uid, a byte
 * state and then two ints.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.proxy.recipes;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_10_RecipesInit : SocketRequest_Adv
    {
        private List<RecipeModel> _recipes;

        public Promise<List<RecipeModel>> COMPLETE = new Promise<List<RecipeModel>>();

        public SR_10_RecipesInit() : base(10)
        {
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_recipes);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _recipes = new List<RecipeModel>();
            for (int num = receiveBuffer.ReadShort(); num > 0; num--)
            {
                RecipeModel item = new RecipeModel
                {
                    Uid = receiveBuffer.ReadInt(),
                    RecipeId = receiveBuffer.ReadShort(),
                    TimerUid = receiveBuffer.ReadInt(),
                    State = receiveBuffer.ReadByte()
                };
                // These two reads move the buffer forward by eight bytes, and the next record
                // starts right after them. Dropping either read would misalign every later record.
                int timestampStart = receiveBuffer.ReadInt();
                int timestampFinish = receiveBuffer.ReadInt();
                _recipes.Add(item);
            }
        }
    }
}
