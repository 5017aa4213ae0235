/*
 * Wraps clan operations behind a single bridge object. Each request method builds a fresh request
 * object from its arguments, passes it to the inherited _request helper and returns that object's
 * COMPLETE promise, whose type parameters fix the values the caller gets back. Each callback
 * property works differently: it creates its callback object only on first read, registers it
 * through the inherited _registerCallback, caches the result in a private field and returns the
 * cached object's COMPLETE signal. Later reads therefore yield the same signal. The cached
 * callback fields are the only state the class keeps; request methods share nothing between calls.
 */
using Brirerix.net.sock.requests.data_request.clans;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.bridge
{
  /// <summary>
  /// Implements INetBridge_Clans on top of NetBridge_Base. All of its behaviour goes through the
  /// two inherited helpers, _registerCallback for pushed events and _request for calls that return
  /// a promise.
  /// </summary>
  public class NetBridge_Clans : NetBridge_Base, INetBridge_Clans
  {
    /// <summary>
    /// Cached callback objects, one per event kind. Each field starts null and is assigned only
    /// inside its own property getter, behind a null check. Once _registerCallback has returned a
    /// non-null object, that object is never replaced or cleared in this class, so the callback is
    /// registered a single time per bridge instance.
    /// </summary>
    private SR_3213_ClansDescr_ChangeClb _descriptionChangeClb = null;
    private SR_3217_ClansCond_ChangeClb _conditionsChangeClb = null;
    private SR_3221_ClansUsers_AddedClb _usersAddedClb = null;
    private SR_3222_ClansUsers_RemovedClb _usersRemovedClb = null;
    private SR_3226_ClansStatus_TransitionAddedClb _transitionAddedClb = null;
    private SR_3227_ClansStatus_TransitionRemovedClb _transitionRemovedClb = null;
    private SR_3228_ClansStatus_StatusChangedClb _statusChangedClb = null;
    private SR_3235_ClansStates_AddedClb _statesAddedClb = null;
    private SR_3236_ClansStates_RemovedClb _statesRemovedClb = null;
    private SR_3242_ClansInvites_AddedClb _invitesAddedClb = null;
    private SR_3243_ClansInvites_RemovedClb _invitesRemovedClb = null;
    private SR_3249_ClansRequests_AddedClb _requestsAddedClb = null;
    private SR_3250_ClansRequests_RemovedClb _requestsRemovedClb = null;
    private SR_3256_ClansClientInvite_AddedClb _clientInviteAddedClb = null;
    private SR_3257_ClansClientInvite_RemovedClb _clientInviteRemovedClb = null;
    private SR_3260_ClansClientRequest_AcceptedClb _clientRequestAcceptedClb = null;
    private SR_3261_ClansClientRequest_DeclinedClb _clientRequestDeclinedClb = null;
    private SR_3263_ClansClient_KickedClb _kickedClb = null;
    private SR_3264_ClansClientNews_AddedClb _clientNewsAddedClb = null;
    private SR_3272_ClansHelpRequests_AddedClb _helpRequestsAddedClb = null;
		private SR_3273_ClansHelpRequests_RemovedClb _helpRequestsRemovedClb = null;
    private SR_3274_ClansHelpRequests_StateChangedClb _helpRequestsStateChangedClb = null;
    private SR_3275_ClansHelpRequests_HelpedClb _helpRequestsHelpedClb = null;
    private SR_3283_ClansUsers_RankChangedClb _usersRankChangedClb = null;
    private SR_3287_ClansNews_AddedClb _newsAddedClb = null;
    private SR_3288_ClansNews_RemovedClb _newsRemovedClb = null;

    /// <summary>
    /// Only chains to the base constructor. No callback is created or registered here, so nothing
    /// is registered until one of the properties below is first read.
    /// </summary>
    public NetBridge_Clans() : base() { }

    /// <summary>
    /// Handlers on this signal receive two int values per notification.
    /// </summary>
    public Signal<int, int> NewsRemovedClb
    {
      get
      {
        // Lazy creation, traced: on the first read the field is null, so a new callback object is
        // built, passed to _registerCallback, and whatever comes back is stored. On a second read
        // the check fails and the stored object's COMPLETE is returned again. Both reads therefore
        // hand out the same signal, and handlers added after the first read attach to the one
        // already registered.
        if (_newsRemovedClb == null)
        {
          _newsRemovedClb = _registerCallback<SR_3288_ClansNews_RemovedClb>(new SR_3288_ClansNews_RemovedClb());
        }

        // Returns the signal rather than the callback object, so callers holding this property can
        // subscribe but cannot reach the cached field itself.
        return _newsRemovedClb.COMPLETE;
      }
    }

    /// <summary>
    /// Same lazy pattern. The payload pairs an int with a ClanNews value instead of the two ints
    /// used by the removal signal above.
    /// </summary>
    public Signal<int, modules.clan.data.ClanNews> NewsAddedClb
    {
      get
      {
        if (_newsAddedClb == null)
        {
          _newsAddedClb = _registerCallback<SR_3287_ClansNews_AddedClb>(new SR_3287_ClansNews_AddedClb());
        }

        return _newsAddedClb.COMPLETE;
      }
    }

    /// <summary>
    /// Three-int payload. The helped and state-changed help-request signals below have the same
    /// shape, so a handler method written for one would also compile against the others.
    /// </summary>
    public Signal<int, int, int> UsersRankChangedClb
    {
      get
      {
        if (_usersRankChangedClb == null)
        {
          _usersRankChangedClb = _registerCallback<SR_3283_ClansUsers_RankChangedClb>(new SR_3283_ClansUsers_RankChangedClb());
        }

        return _usersRankChangedClb.COMPLETE;
      }
    }

    public Signal<int, int, int> HelpRequestsHelpedClb
    {
      get
      {
        if (_helpRequestsHelpedClb == null)
        {
          _helpRequestsHelpedClb = _registerCallback<SR_3275_ClansHelpRequests_HelpedClb>(new SR_3275_ClansHelpRequests_HelpedClb());
        }

        return _helpRequestsHelpedClb.COMPLETE;
      }
    }

    /// <summary>
    /// The getter uses the same null check as the others, so the state-changed callback is
    /// registered on first read even if no handler is ever added to the returned signal.
    /// </summary>
    public Signal<int, int, int> HelpRequestsStateChangedClb
    {
      get
      {
        if (_helpRequestsStateChangedClb == null)
        {
          _helpRequestsStateChangedClb = _registerCallback<SR_3274_ClansHelpRequests_StateChangedClb>(new SR_3274_ClansHelpRequests_StateChangedClb());
        }

        return _helpRequestsStateChangedClb.COMPLETE;
      }
    }

		/// <summary>
		/// Two ints per notification, while the matching added signal below delivers a full
		/// help-request object.
		/// </summary>
		public Signal<int, int> HelpRequestsRemovedClb
		{
			get
			{
				if (_helpRequestsRemovedClb == null)
				{
					_helpRequestsRemovedClb = _registerCallback<SR_3273_ClansHelpRequests_RemovedClb>(new SR_3273_ClansHelpRequests_RemovedClb());
				}

				return _helpRequestsRemovedClb.COMPLETE;
			}
		}

		/// <summary>
		/// Typed with ClanHelpRequest_Base, so subscribers receive the base type and must cast
		/// themselves if they need members of a more specific help-request type.
		/// </summary>
		public Signal<int, modules.clan.data.helpRequest.ClanHelpRequest_Base> HelpRequestsAddedClb
    {
      get
      {
        if (_helpRequestsAddedClb == null)
        {
          _helpRequestsAddedClb = _registerCallback<SR_3272_ClansHelpRequests_AddedClb>(new SR_3272_ClansHelpRequests_AddedClb());
        }

        return _helpRequestsAddedClb.COMPLETE;
      }
    }

    /// <summary>
    /// Unlike most signals in this class, this one carries a single value: a ClanClientNews with no
    /// int paired alongside it.
    /// </summary>
    public Signal<modules.clan.data.ClanClientNews> ClientNewsAddedClb
    {
      get
      {
        if (_clientNewsAddedClb == null)
        {
          _clientNewsAddedClb = _registerCallback<SR_3264_ClansClientNews_AddedClb>(new SR_3264_ClansClientNews_AddedClb());
        }

        return _clientNewsAddedClb.COMPLETE;
      }
    }

    /// <summary>
    /// Carries a single int.
    /// </summary>
    public Signal<int> KickedClb
    {
      get
      {
        if (_kickedClb == null)
        {
          _kickedClb = _registerCallback<SR_3263_ClansClient_KickedClb>(new SR_3263_ClansClient_KickedClb());
        }

        return _kickedClb.COMPLETE;
      }
    }

    /// <summary>
    /// The declined, accepted, invite-removed and invite-added client signals all deliver (int,
    /// int), so they differ only in the callback type each getter creates.
    /// </summary>
    public Signal<int, int> ClientRequestDeclinedClb
    {
      get
      {
        if (_clientRequestDeclinedClb == null)
        {
          _clientRequestDeclinedClb = _registerCallback<SR_3261_ClansClientRequest_DeclinedClb>(new SR_3261_ClansClientRequest_DeclinedClb());
        }

        return _clientRequestDeclinedClb.COMPLETE;
      }
    }

    public Signal<int, int> ClientRequestAcceptedClb
    {
      get
      {
        if (_clientRequestAcceptedClb == null)
        {
          _clientRequestAcceptedClb = _registerCallback<SR_3260_ClansClientRequest_AcceptedClb>(new SR_3260_ClansClientRequest_AcceptedClb());
        }

        return _clientRequestAcceptedClb.COMPLETE;
      }
    }

    public Signal<int, int> ClientInviteRemovedClb
    {
      get
      {
        if (_clientInviteRemovedClb == null)
        {
          _clientInviteRemovedClb = _registerCallback<SR_3257_ClansClientInvite_RemovedClb>(new SR_3257_ClansClientInvite_RemovedClb());
        }

        return _clientInviteRemovedClb.COMPLETE;
      }
    }

    public Signal<int, int> ClientInviteAddedClb
    {
      get
      {
        if (_clientInviteAddedClb == null)
        {
          _clientInviteAddedClb = _registerCallback<SR_3256_ClansClientInvite_AddedClb>(new SR_3256_ClansClientInvite_AddedClb());
        }

        return _clientInviteAddedClb.COMPLETE;
      }
    }

    public Signal<int, int> RequestsRemovedClb
    {
      get
      {
        if (_requestsRemovedClb == null)
        {
          _requestsRemovedClb = _registerCallback<SR_3250_ClansRequests_RemovedClb>(new SR_3250_ClansRequests_RemovedClb());
        }

        return _requestsRemovedClb.COMPLETE;
      }
    }

    /// <summary>
    /// Added-style signals here pair an int with a data object, while the matching removed-style
    /// signals carry two ints.
    /// </summary>
    public Signal<int, modules.clan.data.ClanRequest> RequestsAddedClb
    {
      get
      {
        if (_requestsAddedClb == null)
        {
          _requestsAddedClb = _registerCallback<SR_3249_ClansRequests_AddedClb>(new SR_3249_ClansRequests_AddedClb());
        }

        return _requestsAddedClb.COMPLETE;
      }
    }

    public Signal<int, int> InvitesRemovedClb
    {
      get
      {
        if (_invitesRemovedClb == null)
        {
          _invitesRemovedClb = _registerCallback<SR_3243_ClansInvites_RemovedClb>(new SR_3243_ClansInvites_RemovedClb());
        }

        return _invitesRemovedClb.COMPLETE;
      }
    }

    public Signal<int, modules.clan.data.ClanInvite> InvitesAddedClb
    {
      get
      {
        if (_invitesAddedClb == null)
        {
          _invitesAddedClb = _registerCallback<SR_3242_ClansInvites_AddedClb>(new SR_3242_ClansInvites_AddedClb());
        }

        return _invitesAddedClb.COMPLETE;
      }
    }

    /// <summary>
    /// States removed and states added share the payload type (int, ClanUserState). A handler
    /// cannot tell which event fired from its arguments, only from the property it was attached to.
    /// </summary>
    public Signal<int, modules.clan.data.ClanUserState> StatesRemovedClb
    {
      get
      {
        if (_statesRemovedClb == null)
        {
          _statesRemovedClb = _registerCallback<SR_3236_ClansStates_RemovedClb>(new SR_3236_ClansStates_RemovedClb());
        }

        return _statesRemovedClb.COMPLETE;
      }
    }

    public Signal<int, modules.clan.data.ClanUserState> StatesAddedClb
    {
      get
      {
        if (_statesAddedClb == null)
        {
          _statesAddedClb = _registerCallback<SR_3235_ClansStates_AddedClb>(new SR_3235_ClansStates_AddedClb());
        }

        return _statesAddedClb.COMPLETE;
      }
    }

    /// <summary>
    /// Payload is an int with a ClanUserStatus.
    /// </summary>
    public Signal<int, modules.clan.data.ClanUserStatus> StatusChangedClb
    {
      get
      {
        if (_statusChangedClb == null)
        {
          _statusChangedClb = _registerCallback<SR_3228_ClansStatus_StatusChangedClb>(new SR_3228_ClansStatus_StatusChangedClb());
        }

        return _statusChangedClb.COMPLETE;
      }
    }

    /// <summary>
    /// Transition removed and added both deliver (int, ClanUserStatus_Transition). Like the state
    /// signals, the two are distinguished only by which property is read.
    /// </summary>
    public Signal<int, modules.clan.data.ClanUserStatus_Transition> TransitionRemovedClb
    {
      get
      {
        if (_transitionRemovedClb == null)
        {
          _transitionRemovedClb = _registerCallback<SR_3227_ClansStatus_TransitionRemovedClb>(new SR_3227_ClansStatus_TransitionRemovedClb());
        }

        return _transitionRemovedClb.COMPLETE;
      }
    }

    public Signal<int, modules.clan.data.ClanUserStatus_Transition> TransitionAddedClb
    {
      get
      {
        if (_transitionAddedClb == null)
        {
          _transitionAddedClb = _registerCallback<SR_3226_ClansStatus_TransitionAddedClb>(new SR_3226_ClansStatus_TransitionAddedClb());
        }

        return _transitionAddedClb.COMPLETE;
      }
    }

    /// <summary>
    /// The description and conditions change signals carry the whole data object with no separate
    /// int, matching the single-value shape of the client news signal.
    /// </summary>
    public Signal<modules.clan.data.ClanData_Description> DescriptionChangeClb
    {
      get
      {
        if (_descriptionChangeClb == null)
        {
          _descriptionChangeClb = _registerCallback<SR_3213_ClansDescr_ChangeClb>( new SR_3213_ClansDescr_ChangeClb() );
        }

        return _descriptionChangeClb.COMPLETE;
      }
    }

    public Signal<modules.clan.data.ClanData_Conditions> ConditionsChangeClb
    {
      get
      {
        if (_conditionsChangeClb == null)
        {
          _conditionsChangeClb = _registerCallback<SR_3217_ClansCond_ChangeClb>(new SR_3217_ClansCond_ChangeClb());
        }

        return _conditionsChangeClb.COMPLETE;
      }
    }

    public Signal<int, modules.clan.data.ClanUser> UsersAddedClb
    {
      get
      {
        if (_usersAddedClb == null)
        {
          _usersAddedClb = _registerCallback<SR_3221_ClansUsers_AddedClb>(new SR_3221_ClansUsers_AddedClb());
        }

        return _usersAddedClb.COMPLETE;
      }
    }

    public Signal<int, int> UsersRemovedClb
    {
      get
      {
        if (_usersRemovedClb == null)
        {
          _usersRemovedClb = _registerCallback<SR_3222_ClansUsers_RemovedClb>(new SR_3222_ClansUsers_RemovedClb());
        }

        return _usersRemovedClb.COMPLETE;
      }
    }

    /// <summary>
    /// Request methods begin here. Each call constructs a new request object, so two calls with
    /// identical arguments return promises taken from two different objects. This one takes no
    /// arguments and yields a ClansStateInfo.
    /// </summary>
    public Promise<modules.clan.data.ClansStateInfo> Init()
    {
      return _request<SR_3200_ClansInit>(new SR_3200_ClansInit()).COMPLETE;
    }

    /// <summary>
    /// Takes no arguments; the promise carries one bool.
    /// </summary>
    public Promise<bool> Activate()
    {
      return _request<SR_3201_ClansActivate>(new SR_3201_ClansActivate()).COMPLETE;
    }

    /// <summary>
    /// The gids list is passed as given into the request constructor. The promise yields a
    /// ByteArray rather than a list.
    /// </summary>
    public Promise<ByteArray> GetClanId(List<int> gids)
    {
      return _request<SR_3202_ClansGetClanId>(new SR_3202_ClansGetClanId(gids)).COMPLETE;
    }

    /// <summary>
    /// Batch lookup: a list of ints goes in, and the promise carries a list of
    /// ClanData_Description.
    /// </summary>
    public Promise<List<modules.clan.data.ClanData_Description>> DescriptionGetData(List<int> clanIds)
    {
      return _request<SR_3203_ClansGetDescription>(new SR_3203_ClansGetDescription(clanIds)).COMPLETE;
    }

    /// <summary>
    /// The single-clan getters from here on take one int and yield one data object each, typed per
    /// area: conditions, users, status, state and invites.
    /// </summary>
    public Promise<modules.clan.data.ClanData_Conditions> ConditionsGetData(int clanId)
    {
      return _request<SR_3204_ClansGetConditions>(new SR_3204_ClansGetConditions(clanId)).COMPLETE;
    }

    public Promise<modules.clan.data.ClanData_Users> UsersGetData(int clanId)
    {
      return _request<SR_3205_ClansGetUsers>(new SR_3205_ClansGetUsers(clanId)).COMPLETE;
    }

    public Promise<modules.clan.data.ClanData_UserStatus> PlayersStatusGetData(int clanId)
    {
      return _request<SR_3206_ClansGetPlayersStatus>(new SR_3206_ClansGetPlayersStatus(clanId)).COMPLETE;
    }

    public Promise<modules.clan.data.ClanData_UserState> PlayersStateGetData(int clanId)
    {
      return _request<SR_3207_ClansGetPlayersState>(new SR_3207_ClansGetPlayersState(clanId)).COMPLETE;
    }

    public Promise<modules.clan.data.ClanData_Invites> InvitesGetData(int clanId)
    {
      return _request<SR_3208_ClansGetInvites>(new SR_3208_ClansGetInvites(clanId)).COMPLETE;
    }

    /// <summary>
    /// Description and conditions travel together in one request object; the promise yields a
    /// single int.
    /// </summary>
    public Promise<int> CreateClan(modules.clan.data.ClanData_Description description, modules.clan.data.ClanData_Conditions conditions)
    {
      return _request<SR_3209_ClansCreate>(new SR_3209_ClansCreate(description, conditions)).COMPLETE;
    }

    public Promise<bool> LeaveClan(int clanId)
    {
      return _request<SR_3210_ClansLeave>(new SR_3210_ClansLeave(clanId)).COMPLETE;
    }

    /// <summary>
    /// Every AddSub/RemoveSub pair in this class takes only a clan id and yields a bool. Each pair
    /// builds two distinct request types, and none of these methods touches the cached callback
    /// fields.
    /// </summary>
    public Promise<bool> DescriptionAddSub(int clanId)
    {
      return _request<SR_3211_ClansDescr_AddSub>(new SR_3211_ClansDescr_AddSub(clanId)).COMPLETE;
    }

    /// <summary>
    /// Takes the description object itself and no separate clan id.
    /// </summary>
    public Promise<bool> DescriptionChange(modules.clan.data.ClanData_Description info)
    {
      return _request<SR_3212_ClansDescr_Change>(new SR_3212_ClansDescr_Change(info)).COMPLETE;
    }

    public Promise<bool> DescriptionRemoveSub(int clanId)
    {
      return _request<SR_3214_ClansDescr_RemoveSub>(new SR_3214_ClansDescr_RemoveSub(clanId)).COMPLETE;
    }

    public Promise<bool> ConditionsAddSub(int clanId)
    {
      return _request<SR_3215_ClansCond_AddSub>(new SR_3215_ClansCond_AddSub(clanId)).COMPLETE;
    }

    public Promise<bool> ConditionsRemoveSub(int clanId)
    {
      return _request<SR_3218_ClansCond_RemoveSub>(new SR_3218_ClansCond_RemoveSub(clanId)).COMPLETE;
    }

    /// <summary>
    /// Mirrors DescriptionChange for the conditions object. Its request type sits between the
    /// conditions add and remove requests in the naming scheme.
    /// </summary>
    public Promise<bool> ConditionsChange(modules.clan.data.ClanData_Conditions info)
    {
      return _request<SR_3216_ClansCond_Change>(new SR_3216_ClansCond_Change(info)).COMPLETE;
    }

    public Promise<bool> UsersAddSub(int clanId)
    {
      return _request<SR_3219_ClansUsers_AddSub>(new SR_3219_ClansUsers_AddSub(clanId)).COMPLETE;
    }

    public Promise<bool> UsersRemoveSub(int clanId)
    {
      return _request<SR_3220_ClansUsers_RemoveSub>(new SR_3220_ClansUsers_RemoveSub(clanId)).COMPLETE;
    }

    /// <summary>
    /// Takes only a clan id and yields a bool.
    /// </summary>
    public Promise<bool> JoinToClan(int clanId)
    {
      return _request<SR_3223_ClansJoin>(new SR_3223_ClansJoin(clanId)).COMPLETE;
    }

    public Promise<bool> StatusAddSub(int clanId)
    {
      return _request<SR_3224_ClansStatus_AddSub>(new SR_3224_ClansStatus_AddSub(clanId)).COMPLETE;
    }

    public Promise<bool> StatusRemoveSub(int clanId)
    {
      return _request<SR_3225_ClansStatus_RemoveSub>(new SR_3225_ClansStatus_RemoveSub(clanId)).COMPLETE;
    }

    /// <summary>
    /// clanId, targetGid and targetStatus are passed positionally in that order. All three are int,
    /// so swapping two of them at a call site would still compile.
    /// </summary>
    public Promise<bool> StatusSet(int clanId, int targetGid, int targetStatus)
    {
      return _request<SR_3229_ClansStatus_Set>(new SR_3229_ClansStatus_Set(clanId, targetGid, targetStatus)).COMPLETE;
    }

    /// <summary>
    /// Transition remove, accept and decline all take the same (clanId, transition) pair and differ
    /// only in the request type they construct.
    /// </summary>
    public Promise<bool> TransitionRemove(int clanId, modules.clan.data.ClanUserStatus_Transition transition)
    {
      return _request<SR_3230_ClansStatus_TransitionRemove>(new SR_3230_ClansStatus_TransitionRemove(clanId, transition)).COMPLETE;
    }

    public Promise<bool> TransitionAccept(int clanId, modules.clan.data.ClanUserStatus_Transition transition)
    {
      return _request<SR_3231_ClansStatus_TransitionAccept>(new SR_3231_ClansStatus_TransitionAccept(clanId, transition)).COMPLETE;
    }

    public Promise<bool> TransitionDecline(int clanId, modules.clan.data.ClanUserStatus_Transition transition)
    {
      return _request<SR_3232_ClansStatus_TransitionDecline>(new SR_3232_ClansStatus_TransitionDecline(clanId, transition)).COMPLETE;
    }

    public Promise<bool> StatesAddSub(int clanId)
    {
      return _request<SR_3233_ClansStates_AddSub>(new SR_3233_ClansStates_AddSub(clanId)).COMPLETE;
    }

    public Promise<bool> StatesRemoveSub(int clanId)
    {
      return _request<SR_3234_ClansStatus_RemoveSub>(new SR_3234_ClansStatus_RemoveSub(clanId)).COMPLETE;
    }

    /// <summary>
    /// Three ints passed positionally, with the same ordering risk as StatusSet.
    /// </summary>
    public Promise<bool> SetState(int clanId, int gid, int state)
    {
      return _request<SR_3237_ClansStates_SetState>(new SR_3237_ClansStates_SetState(clanId, gid, state)).COMPLETE;
    }

    /// <summary>
    /// Unlike RemoveState below, whose promise carries one bool, this one yields both a bool and an
    /// int.
    /// </summary>
    public Promise<bool, int> ActualState(int clanId, modules.clan.data.ClanUserState state)
    {
      return _request<SR_3238_ClansStates_ActualState>(new SR_3238_ClansStates_ActualState(clanId, state)).COMPLETE;
    }

    public Promise<bool> RemoveState(int clanId, modules.clan.data.ClanUserState state)
    {
      return _request<SR_3239_ClansStates_RemoveState>(new SR_3239_ClansStates_RemoveState(clanId, state)).COMPLETE;
    }

    public Promise<bool> InvitesAddSub(int clanId)
    {
      return _request<SR_3240_ClansInvites_AddSub>(new SR_3240_ClansInvites_AddSub(clanId)).COMPLETE;
    }

    public Promise<bool> InvitesRemoveSub(int clanId)
    {
      return _request<SR_3241_ClansInvites_RemoveSub>(new SR_3241_ClansInvites_RemoveSub(clanId)).COMPLETE;
    }

    /// <summary>
    /// InvitesSend and InvitesRemove both take two ints: a clan id first, then a target gid or an
    /// invite id respectively.
    /// </summary>
    public Promise<bool> InvitesSend(int clanId, int targetGid)
    {
      return _request<SR_3244_ClansInvites_Send>(new SR_3244_ClansInvites_Send(clanId, targetGid)).COMPLETE;
    }

    public Promise<bool> InvitesRemove(int clanId, int inviteId)
    {
      return _request<SR_3245_ClansInvites_Remove>(new SR_3245_ClansInvites_Remove(clanId, inviteId)).COMPLETE;
    }

    /// <summary>
    /// Yields a ClanData_Request holding the whole request set for one clan id.
    /// </summary>
    public Promise<modules.clan.data.ClanData_Request> RequestsGetData(int clanId)
    {
      return _request<SR_3246_ClansGetRequests>(new SR_3246_ClansGetRequests(clanId)).COMPLETE;
    }

    public Promise<bool> RequestsAddSub(int clanId)
    {
      return _request<SR_3247_ClansRequests_AddSub>(new SR_3247_ClansRequests_AddSub(clanId)).COMPLETE;
    }

    public Promise<bool> RequestsRemoveSub(int clanId)
    {
      return _request<SR_3248_ClansRequests_RemoveSub>(new SR_3248_ClansRequests_RemoveSub(clanId)).COMPLETE;
    }

    /// <summary>
    /// Takes only the clan id, yet its promise carries a bool plus an int, unlike the bool-only
    /// accept and decline calls that follow.
    /// </summary>
    public Promise<bool, int> RequestsSend(int clanId)
    {
      return _request<SR_3251_ClansRequest_Send>(new SR_3251_ClansRequest_Send(clanId)).COMPLETE;
    }

    /// <summary>
    /// RequestsAccept and RequestsDecline take (clanId, requestId) in that order and yield a bool.
    /// </summary>
    public Promise<bool> RequestsAccept(int clanId, int requestId)
    {
      return _request<SR_3252_ClansRequest_Accept>(new SR_3252_ClansRequest_Accept(clanId, requestId)).COMPLETE;
    }

    public Promise<bool> RequestsDecline(int clanId, int requestId)
    {
      return _request<SR_3253_ClansRequest_Decline>(new SR_3253_ClansRequest_Decline(clanId, requestId)).COMPLETE;
    }

    /// <summary>
    /// clanType and name go into the request in that order. The result is a plain list of ints with
    /// no description data attached.
    /// </summary>
    public Promise<List<int>> GetClansList(int clanType, string name)
    {
      return _request<SR_3254_ClansGetList>(new SR_3254_ClansGetList(clanType, name)).COMPLETE;
    }

    /// <summary>
    /// Two ints, clan id then target gid, yielding a bool.
    /// </summary>
    public Promise<bool> KickPlayer(int clanId, int targetGid)
    {
      return _request<SR_3255_ClansKickPlayer>(new SR_3255_ClansKickPlayer(clanId, targetGid)).COMPLETE;
    }

    /// <summary>
    /// Accept and decline for a client invite share the (clanId, inviteId) signature and return
    /// type.
    /// </summary>
    public Promise<bool> ClientInviteAccept(int clanId, int inviteId)
    {
      return _request<SR_3258_ClansClientInvite_Accept>(new SR_3258_ClansClientInvite_Accept(clanId, inviteId)).COMPLETE;
    }

    public Promise<bool> ClientInviteDecline(int clanId, int inviteId)
    {
      return _request<SR_3259_ClansClientInvite_Decline>(new SR_3259_ClansClientInvite_Decline(clanId, inviteId)).COMPLETE;
    }

    /// <summary>
    /// Takes a clan id and a request id and yields a bool.
    /// </summary>
    public Promise<bool> ClientRequestRemove(int clanId, int requestId)
    {
      return _request<SR_3262_ClansClientRequest_Remove>(new SR_3262_ClansClientRequest_Remove(clanId, requestId)).COMPLETE;
    }

    /// <summary>
    /// Needs only a news id, whereas NewsRemove further down also takes the clan id.
    /// </summary>
    public Promise<bool> ClientNewsRemove(int newsId)
    {
      return _request<SR_3265_ClansClientNews_Remove>(new SR_3265_ClansClientNews_Remove(newsId)).COMPLETE;
    }

    /// <summary>
    /// Yields a ClanData_Hearts for one clan id.
    /// </summary>
    public Promise<modules.clan.data.ClanData_Hearts> HeartsGetData(int clanId)
    {
      return _request<SR_3266_ClansGetHearts>(new SR_3266_ClansGetHearts(clanId)).COMPLETE;
    }

    /// <summary>
    /// Takes no arguments; the promise carries four values at once: three ints followed by a
    /// ClanHeartsAward.
    /// </summary>
    public Promise<int, int, int, modules.clan.data.ClanHeartsAward> HeartsActual()
    {
      return _request<SR_3267_ClansHeartsActual>(new SR_3267_ClansHeartsActual()).COMPLETE;
    }

    /// <summary>
    /// Takes no arguments and yields an int together with a list of ItemPoint.
    /// </summary>
    public Promise<int, List<items.ItemPoint>> HeartsGetAwards()
    {
      return _request<SR_3268_ClansHeartsGetAwards>(new SR_3268_ClansHeartsGetAwards()).COMPLETE;
    }

    /// <summary>
    /// Yields the ClanData_HelpRequests for one clan id.
    /// </summary>
    public Promise<modules.clan.data.ClanData_HelpRequests> HelpRequestsGetData(int clanId)
    {
      return _request<SR_3269_ClansGetHelpRequests>(new SR_3269_ClansGetHelpRequests(clanId)).COMPLETE;
    }

    public Promise<bool> HelpRequestsAddSub(int clanId)
    {
      return _request<SR_3270_ClansHelpRequests_AddSub>(new SR_3270_ClansHelpRequests_AddSub(clanId)).COMPLETE;
    }

    public Promise<bool> HelpRequestsRemoveSub(int clanId)
    {
      return _request<SR_3271_ClansHelpRequests_RemoveSub>(new SR_3271_ClansHelpRequests_RemoveSub(clanId)).COMPLETE;
    }

    /// <summary>
    /// Sends one ItemPoint along with the clan id and gets back a bool and an int.
    /// </summary>
    public Promise<bool, int> HelpRequestsSetRequest(int clanId, items.ItemPoint item)
    {
      return _request<SR_3276_ClansHelpRequests_SetRequest>(new SR_3276_ClansHelpRequests_SetRequest(clanId, item)).COMPLETE;
    }

    /// <summary>
    /// Takes a request id alone and yields a bool followed by two ints.
    /// </summary>
    public Promise<bool, int, int> HelpRequestsActualRequest(int requestId)
    {
      return _request<SR_3277_ClansHelpRequests_ActualRequest>(new SR_3277_ClansHelpRequests_ActualRequest(requestId)).COMPLETE;
    }

    /// <summary>
    /// Takes a request id and yields a bool paired with an ItemPoint.
    /// </summary>
    public Promise<bool, items.ItemPoint> HelpRequestsGetRequest(int requestId)
    {
      return _request<SR_3278_ClansHelpRequests_GetRequest>(new SR_3278_ClansHelpRequests_GetRequest(requestId)).COMPLETE;
    }

    /// <summary>
    /// requestId and type are both int and are passed in that order; the result is a bool and an
    /// int.
    /// </summary>
    public Promise<bool, int> HelpRequestsHelpRequest(int requestId, int type)
    {
      return _request<SR_3279_ClansHelpRequests_HelpRequest>(new SR_3279_ClansHelpRequests_HelpRequest(requestId, type)).COMPLETE;
    }

    /// <summary>
    /// Takes no arguments; the promise carries three ints.
    /// </summary>
    public Promise<int, int, int> HelpRequestsActualFreeHelps()
    {
      return _request<SR_3280_ClansHelpRequests_ActualFreeHelps>(new SR_3280_ClansHelpRequests_ActualFreeHelps()).COMPLETE;
    }

    /// <summary>
    /// Takes no arguments and yields a single int.
    /// </summary>
    public Promise<int> HelpRequestsActualRequestTime()
    {
      return _request<SR_3281_ClansHelpRequests_ActualRequestTime>(new SR_3281_ClansHelpRequests_ActualRequestTime()).COMPLETE;
    }

    /// <summary>
    /// Three ints passed positionally (clan id, gid, rank), yielding a bool.
    /// </summary>
    public Promise<bool> UsersSetRank(int clanId, int gid, int rank)
    {
      return _request<SR_3282_ClansUsers_SetRank>(new SR_3282_ClansUsers_SetRank(clanId, gid, rank)).COMPLETE;
    }

    /// <summary>
    /// The news getter and its AddSub/RemoveSub pair follow the same shapes as the other areas.
    /// </summary>
    public Promise<modules.clan.data.ClanData_News> NewsGetData(int clanId)
    {
      return _request<SR_3284_ClansNews_Get>(new SR_3284_ClansNews_Get(clanId)).COMPLETE;
    }

    public Promise<bool> NewsAddSub(int clanId)
    {
      return _request<SR_3285_ClansNews_AddSub>(new SR_3285_ClansNews_AddSub(clanId)).COMPLETE;
    }

    public Promise<bool> NewsRemoveSub(int clanId)
    {
      return _request<SR_3286_ClansNews_RemoveSub>(new SR_3286_ClansNews_RemoveSub(clanId)).COMPLETE;
    }

    /// <summary>
    /// Needs both the clan id and the news id, unlike ClientNewsRemove.
    /// </summary>
    public Promise<bool> NewsRemove(int clanId, int newsId)
    {
      return _request<SR_3289_ClansNews_Remove>(new SR_3289_ClansNews_Remove(clanId, newsId)).COMPLETE;
    }

    /// <summary>
    /// Two overloads share this name and are told apart only by parameter count. Two ints select
    /// this one, which yields a bool and an int.
    /// </summary>
    public Promise<bool,int> HelpRequestsSetPartyRequest(int clanId, int slotIndex)
    {
      return _request<SR_3290_ClansHelpRequests_SetPartyRequest>(new SR_3290_ClansHelpRequests_SetPartyRequest(clanId, slotIndex)).COMPLETE;
    }

    /// <summary>
    /// Single-int overload. It builds a different request type from the two-int version, and its
    /// promise carries a bool, an int and a list of ItemPoint.
    /// </summary>
    public Promise<bool,int,List<items.ItemPoint>> HelpRequestsSetPartyRequest(int requestId)
    {
      return _request<SR_3291_ClansHelpRequests_HelpPartyRequest>(new SR_3291_ClansHelpRequests_HelpPartyRequest(requestId)).COMPLETE;
    }

    /// <summary>
    /// Given a request id, yields a bool with a list of ItemPoint.
    /// </summary>
    public Promise<bool,List<items.ItemPoint>> HelpRequestsPartySlotComplete(int requestId)
    {
      return _request<SR_3292_ClansHelpRequests_PartySlotComplete>(new SR_3292_ClansHelpRequests_PartySlotComplete(requestId)).COMPLETE;
    }
  }
}
