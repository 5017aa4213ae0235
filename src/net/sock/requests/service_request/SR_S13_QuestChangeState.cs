/*
 * Service request 13 (ServiceType.QUEST_CHANGE_STATE) sends the service key, a quest uid and a
 * state byte. On completion it dispatches the same uid and state it sent through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S13_QuestChangeState : SocketRequest_Adv
    {
        private int _questUid;
        private int _state;
        
        public Promise<int, int> COMPLETE = new Promise<int, int>();

		public SR_S13_QuestChangeState (string serviceKey, int questUid, int state) : base (13)
		{
			this._questUid = questUid;
			this._state = state;
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteInt (questUid);
			this._sendBuffer.WriteByte (state);
		}

        protected override void _handleComplete ()
        {
            base._handleComplete ();
            // Nothing is read from the reply here; the dispatched values come from the
            // constructor.
            this.COMPLETE.dispatch (this._questUid, this._state);
        }
    }
}
