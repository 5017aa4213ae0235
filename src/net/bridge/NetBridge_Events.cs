/*
 * Maps event operations onto request objects, one per method, and returns the COMPLETE promise of
 * each request made through the inherited _request. Every method here returns a promise, so there
 * is no fire-and-forget path in this bridge. Most methods take the event id and pass it straight
 * into the request, and the class keeps no state of its own.
 */
using Brirerix.items;
using Brirerix.model.account;
using Brirerix.modules.events.data;
using Brirerix.net.sock.requests.data_request.events;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.bridge
{
    public class NetBridge_Events : NetBridge_Base, INetBridge_Events
    {
        public Promise<EventsMngStateInfo> Init(EventStateInfo_Fct fct)
        {
            // The factory argument goes into the request object; this method does not use it
            // itself.
            var request = _request<SR_3700_EventsInit>(new SR_3700_EventsInit(fct));
            return request.COMPLETE;
        }

        public Promise<bool> Activate()
        {
            var request = _request<SR_3701_EventsActivate>(new SR_3701_EventsActivate());
            return request.COMPLETE;
        }

        public Promise<bool> Start(int eventId)
        {
            var request = _request<SR_3702_EventsStart>(new SR_3702_EventsStart(eventId));
            return request.COMPLETE;
        }

        public Promise<int> End(int eventId)
        {
            var request = _request<SR_3703_EventsEnd>(new SR_3703_EventsEnd(eventId));
            return request.COMPLETE;
        }

        public Promise<bool> Remove(int eventId)
        {
            var request = _request<SR_3704_EventsRemove>(new SR_3704_EventsRemove(eventId));
            return request.COMPLETE;
        }

        public Promise<bool, int> InviteSend(int eventId, Pid user, int inviteId)
        {
            // The event id, user and invite id are passed to the request in that order, and the
            // promise yields a bool and an int.
            var request = _request<SR_3705_EventsInvite_Send>(new SR_3705_EventsInvite_Send(eventId, user, inviteId));
            return request.COMPLETE;
        }

        public Promise<bool, List<ItemPoint>> InviteLevelUp(int eventId)
        {
            // Both invite award methods return a bool together with a list of ItemPoint.
            var request = _request<SR_3706_EventsInvite_LevelUp>(new SR_3706_EventsInvite_LevelUp(eventId));
            return request.COMPLETE;
        }

        public Promise<bool, List<ItemPoint>> InviteConvertAwards(int eventId)
        {
            var request = _request<SR_3707_EventsInvite_ConvertAwards>(new SR_3707_EventsInvite_ConvertAwards(eventId));
            return request.COMPLETE;
        }

        public Promise<bool> InviteReceiveInvite(int eventId, int inviteUid)
        {
            // The invite uid goes with the event id, and the reply is a single bool.
            var request = _request<SR_3708_EventsInvite_ReceiveInvite>(new SR_3708_EventsInvite_ReceiveInvite(eventId, inviteUid));
            return request.COMPLETE;
        }
    }
}
