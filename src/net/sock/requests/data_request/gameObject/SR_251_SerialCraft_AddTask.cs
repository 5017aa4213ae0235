/*
 * Sends an object uid as an int, then a recipe id as a short, with no reply parsed here.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_251_SerialCraft_AddTask : SocketRequest_Message
    {
        public SR_251_SerialCraft_AddTask(int uid, int recipeId) : base(251)
        {
            _sendBuffer.WriteInt(uid);
            _sendBuffer.WriteShort(recipeId);
        }
    }
}
