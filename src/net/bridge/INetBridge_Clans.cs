/*
 * Clan server bridge with two parts: Signals ending in Clb that carry pushed clan changes, and
 * Promise-returning calls. Most calls take a clanId and are grouped by data area. In many areas a
 * GetData call returns a snapshot, an AddSub and RemoveSub pair handles subscription, and further
 * calls change the data. The areas are description, conditions, users, status and transitions,
 * states, invites, requests, news, hearts and help requests. Lookups by gid list, and by clan type
 * and name, return a raw ByteArray or a list of ids.
 */
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.data.helpRequest;
using System.Collections.Generic;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Clans : INetBridge
	{
		Signal<int, int> NewsRemovedClb { get; }

		Signal<int, ClanNews> NewsAddedClb { get; }

		Signal<int, int, int> UsersRankChangedClb { get; }

		Signal<int, int, int> HelpRequestsHelpedClb { get; }

		Signal<int, int, int> HelpRequestsStateChangedClb { get; }

		Signal<int, int> HelpRequestsRemovedClb { get; }

		Signal<int, ClanHelpRequest_Base> HelpRequestsAddedClb { get; }

		Signal<ClanClientNews> ClientNewsAddedClb { get; }

		Signal<int> KickedClb { get; }

		Signal<int, int> ClientRequestDeclinedClb { get; }

		Signal<int, int> ClientRequestAcceptedClb { get; }

		Signal<int, int> ClientInviteRemovedClb { get; }

		Signal<int, int> ClientInviteAddedClb { get; }

		Signal<int, int> RequestsRemovedClb { get; }

		Signal<int, ClanRequest> RequestsAddedClb { get; }

		Signal<int, int> InvitesRemovedClb { get; }

		Signal<int, ClanInvite> InvitesAddedClb { get; }

		Signal<int, ClanUserState> StatesRemovedClb { get; }

		Signal<int, ClanUserState> StatesAddedClb { get; }

		Signal<int, ClanUserStatus> StatusChangedClb { get; }

		Signal<int, ClanUserStatus_Transition> TransitionRemovedClb { get; }

		Signal<int, ClanUserStatus_Transition> TransitionAddedClb { get; }

		Signal<ClanData_Description> DescriptionChangeClb { get; }

		Signal<ClanData_Conditions> ConditionsChangeClb { get; }

		Signal<int, ClanUser> UsersAddedClb { get; }

		Signal<int, int> UsersRemovedClb { get; }

		/// <summary>
		/// Init yields the full ClansStateInfo, while Activate yields only a bool.
		/// </summary>
		Promise<ClansStateInfo> Init();

		Promise<bool> Activate();

		/// <summary>
		/// Returns a raw ByteArray rather than a typed model, so the caller decodes the result for
		/// the given gids.
		/// </summary>
		Promise<ByteArray> GetClanId(List<int> gids);

		/// <summary>
		/// Takes a list of clan ids and returns a list of descriptions, unlike the single-clan
		/// GetData calls that follow.
		/// </summary>
		Promise<List<ClanData_Description>> DescriptionGetData(List<int> clanIds);

		Promise<ClanData_Conditions> ConditionsGetData(int clanId);

		Promise<ClanData_Users> UsersGetData(int clanId);

		Promise<ClanData_UserStatus> PlayersStatusGetData(int clanId);

		Promise<ClanData_UserState> PlayersStateGetData(int clanId);

		Promise<ClanData_Invites> InvitesGetData(int clanId);

		/// <summary>
		/// A clan is created from a description and conditions sent together, and the call yields
		/// an int.
		/// </summary>
		Promise<int> CreateClan(ClanData_Description description, ClanData_Conditions conditions);

		Promise<bool> LeaveClan(int clanId);

		/// <summary>
		/// Every AddSub in this interface has a matching RemoveSub that takes the same clanId.
		/// </summary>
		Promise<bool> DescriptionAddSub(int clanId);

		Promise<bool> DescriptionChange(ClanData_Description info);

		Promise<bool> DescriptionRemoveSub(int clanId);

		Promise<bool> ConditionsAddSub(int clanId);

		Promise<bool> ConditionsRemoveSub(int clanId);

		Promise<bool> ConditionsChange(ClanData_Conditions info);

		Promise<bool> UsersAddSub(int clanId);

		Promise<bool> UsersRemoveSub(int clanId);

		Promise<bool> JoinToClan(int clanId);

		Promise<bool> StatusAddSub(int clanId);

		Promise<bool> StatusRemoveSub(int clanId);

		Promise<bool> StatusSet(int clanId, int targetGid, int targetStatus);

		/// <summary>
		/// Remove, accept and decline all take the whole ClanUserStatus_Transition object, not an
		/// id.
		/// </summary>
		Promise<bool> TransitionRemove(int clanId, ClanUserStatus_Transition transition);

		Promise<bool> TransitionAccept(int clanId, ClanUserStatus_Transition transition);

		Promise<bool> TransitionDecline(int clanId, ClanUserStatus_Transition transition);

		Promise<bool> StatesAddSub(int clanId);

		Promise<bool> StatesRemoveSub(int clanId);

		Promise<bool> SetState(int clanId, int gid, int state);

		/// <summary>
		/// Sends a ClanUserState and yields a bool and an int.
		/// </summary>
		Promise<bool, int> ActualState(int clanId, ClanUserState state);

		Promise<bool> RemoveState(int clanId, ClanUserState state);

		Promise<bool> InvitesAddSub(int clanId);

		Promise<bool> InvitesRemoveSub(int clanId);

		Promise<bool> InvitesSend(int clanId, int targetGid);

		Promise<bool> InvitesRemove(int clanId, int inviteId);

		Promise<ClanData_Request> RequestsGetData(int clanId);

		Promise<bool> RequestsAddSub(int clanId);

		Promise<bool> RequestsRemoveSub(int clanId);

		/// <summary>
		/// Sending a request yields a bool and an int; accepting and declining it by requestId
		/// yield only a bool.
		/// </summary>
		Promise<bool, int> RequestsSend(int clanId);

		Promise<bool> RequestsAccept(int clanId, int requestId);

		Promise<bool> RequestsDecline(int clanId, int requestId);

		/// <summary>
		/// Search by clan type and name that returns ints only; DescriptionGetData takes a list of
		/// that shape.
		/// </summary>
		Promise<List<int>> GetClansList(int clanType, string name);

		Promise<bool> KickPlayer(int clanId, int targetGid);

		/// <summary>
		/// The ClientInvite and ClientRequest calls take an invite or request id together with the
		/// clanId.
		/// </summary>
		Promise<bool> ClientInviteAccept(int clanId, int inviteId);

		Promise<bool> ClientInviteDecline(int clanId, int inviteId);

		Promise<bool> ClientRequestRemove(int clanId, int requestId);

		/// <summary>
		/// Removes client news by newsId alone, without a clanId.
		/// </summary>
		Promise<bool> ClientNewsRemove(int newsId);

		Promise<ClanData_Hearts> HeartsGetData(int clanId);

		/// <summary>
		/// Takes no arguments and yields three ints and a ClanHeartsAward.
		/// </summary>
		Promise<int, int, int, ClanHeartsAward> HeartsActual();

		Promise<int, List<ItemPoint>> HeartsGetAwards();

		Promise<ClanData_HelpRequests> HelpRequestsGetData(int clanId);

		Promise<bool> HelpRequestsAddSub(int clanId);

		Promise<bool> HelpRequestsRemoveSub(int clanId);

		/// <summary>
		/// Setting a request takes a clanId and an ItemPoint; the actual, get and help calls below
		/// address requests by requestId alone.
		/// </summary>
		Promise<bool, int> HelpRequestsSetRequest(int clanId, ItemPoint item);

		Promise<bool, int, int> HelpRequestsActualRequest(int requestId);

		Promise<bool, ItemPoint> HelpRequestsGetRequest(int requestId);

		Promise<bool, int> HelpRequestsHelpRequest(int requestId, int type);

		/// <summary>
		/// The free-help and request-time queries take no arguments.
		/// </summary>
		Promise<int, int, int> HelpRequestsActualFreeHelps();

		Promise<int> HelpRequestsActualRequestTime();

		Promise<bool> UsersSetRank(int clanId, int gid, int rank);

		Promise<ClanData_News> NewsGetData(int clanId);

		Promise<bool> NewsAddSub(int clanId);

		Promise<bool> NewsRemoveSub(int clanId);

		Promise<bool> NewsRemove(int clanId, int newsId);

		/// <summary>
		/// HelpRequestsSetPartyRequest is overloaded: this form takes a clanId and slot index, and
		/// the next takes only a requestId and also yields items.
		/// </summary>
		Promise<bool, int> HelpRequestsSetPartyRequest(int clanId, int slotIndex);

		Promise<bool, int, List<ItemPoint>> HelpRequestsSetPartyRequest(int requestId);

		/// <summary>
		/// Completing a party slot for a request yields a bool and a list of items.
		/// </summary>
		Promise<bool, List<ItemPoint>> HelpRequestsPartySlotComplete(int requestId);
	}
}
