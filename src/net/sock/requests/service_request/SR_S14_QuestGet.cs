/*
 * Service request 14 (ServiceType.QUEST_GET) sends the service key and a quest uid. It does no
 * reply parsing here and dispatches that same uid through COMPLETE when done.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S14_QuestGet : SocketRequest_Adv
	{
		private int _questUid;
		
        public Promise<int> COMPLETE = new Promise<int>();

		public SR_S14_QuestGet (string serviceKey, int questUid) : base (14)
		{
			this._questUid = questUid;
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteInt(questUid);
		}

        protected override void _handleComplete ()
        {
            base._handleComplete ();
            this.COMPLETE.dispatch (this._questUid);
        }
    }
}
