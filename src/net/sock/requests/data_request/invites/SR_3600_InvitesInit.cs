/*
 * Loads invites into an InviteStateInfo that holds two dictionaries keyed by invite uid, one for
 * each section of the reply, and delivers it through COMPLETE.
 */
using org.osflash.signals;
using Glib.socket;
using Brirerix.modules.invites.data;
using Brirerix.modules.invites;

namespace Brirerix.net.sock.requests.data_request.invites
{
    public class SR_3600_InvitesInit : SocketRequest_Adv
    {
        private InviteStateInfo _info;
        
        public SR_3600_InvitesInit() : base(3600)
        {
            
        }


        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_info);
        }


        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            _info = new InviteStateInfo();

            // Two sections follow each other. Each is a short count and that many invites read by
            // InviteUtils.fromBuffer; the first fills receiver_invites and the second fills
            // sender_invites.
            int count = receiveBuffer.ReadShort();
            for (; count > 0; --count)
            {
                InviteModel buff = InviteUtils.fromBuffer(receiveBuffer);
                // Assigning through the indexer means a uid repeated within a section keeps the
                // last invite instead of throwing.
                _info.receiver_invites[buff.uid] = buff;
            }

            count = receiveBuffer.ReadShort();
            for (; count > 0; --count)
            {
                InviteModel buff = InviteUtils.fromBuffer(receiveBuffer);
                _info.sender_invites[buff.uid] = buff;
            }
        }
        
        public Promise<InviteStateInfo> COMPLETE = new Promise<InviteStateInfo>();
    }
}
