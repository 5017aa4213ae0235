/*
 * Exposes invite requests plus one server callback. Init, Handle and CanHandle each build a
 * request and return its COMPLETE promise. HandledClb registers its callback object only on the
 * first read and caches it, so every later read returns the same Signal.
 */
using org.osflash.signals;
using Brirerix.model.account;
using Brirerix.modules.invites.data;
using Brirerix.net.sock.requests.data_request.invites;

namespace Brirerix.net.bridge
{
    public class NetBridge_Invites : NetBridge_Base, INetBridge_Invites
    {
        /// <summary>
        /// Null until HandledClb is first read; after that it holds the one registered callback.
        /// </summary>
        private SR_3602_InvitesHandledClb _invitesHandled;

        public Signal<int> HandledClb
        {
            get
            {
                // Without this check each read would register a new callback object and return a
                // different Signal.
                if (_invitesHandled == null)
                {
                    _invitesHandled = _registerCallback(new SR_3602_InvitesHandledClb());
                }

                return _invitesHandled.COMPLETE;
            }
        }

        public Promise<InviteStateInfo> Init()
        {
            var request = _request<SR_3600_InvitesInit>(new SR_3600_InvitesInit());
            return request.COMPLETE;
        }

        public Promise<bool> Handle(int inviteId)
        {
            var request = _request<SR_3601_InvitesHandle>(new SR_3601_InvitesHandle(inviteId));
            return request.COMPLETE;
        }

        public Promise<bool> CanHandle(int inviteId)
        {
            var request = _request<SR_3603_InvitesCanHandle>(new SR_3603_InvitesCanHandle(inviteId));
            return request.COMPLETE;
        }
    }
}
