/*
 * Event server calls addressed by eventId: init built from an EventStateInfo_Fct, activation,
 * start, end, removal and invite handling.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.account;
using Brirerix.modules.events.data;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Events : INetBridge
	{
		Promise<EventsMngStateInfo> Init(EventStateInfo_Fct fct);

		Promise<bool> Activate();

		Promise<bool> Start(int eventId);

		Promise<int> End(int eventId);

		Promise<bool> Remove(int eventId);

		/// <summary>
		/// InviteSend targets a Pid with an inviteId, while InviteReceiveInvite takes an inviteUid.
		/// </summary>
		Promise<bool, int> InviteSend(int eventId, Pid user, int inviteId);

		Promise<bool, List<ItemPoint>> InviteLevelUp(int eventId);

		Promise<bool, List<ItemPoint>> InviteConvertAwards(int eventId);

		Promise<bool> InviteReceiveInvite(int eventId, int inviteUid);
	}
}
