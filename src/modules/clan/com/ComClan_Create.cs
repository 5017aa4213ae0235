/*
 * Creates a new clan for a player who is not yet in one. _isValidate checks the global create
 * conditions, the entry limits chosen for the clan against the player's own values, and the name
 * length. _execute then pays initClanCost through CheckAndBuy when a cost is set. After
 * acceptance, the description and conditions go to the server. On the returned clan id,
 * ClansDataStore is filled with the new clan's records, with the player as the only user and as
 * MANAGER. Finally the player's state is moved to the new clan and JOINED_THE_CLAN is dispatched.
 */
using Glib.utils.commands;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.infoStore;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_Create : ComClanReady
	{
		[Inject]
		public INetBridge_Clans srv;
		[Inject]
		public LevelsProxy levelsProxy;
		[Inject]
		public ResourceProxy resource;
		[Inject]
		public IResourceCmds ResourceCmds;
		[Inject]
		public AcademyProxy AcademyProxy;
		[Inject]
		public IMainModMng mainMod;
		[Inject]
		public ClansDataStore store;
		[Inject]
		public IServerTime serverTime;
		[Inject]
		public UserProxy UserProxy;

		public string clanName;
		public emblems.EmblemItem clanEmblem;
		public int clanType;
		/// <summary>
		/// level, reputation and academyLevel are the clan's entry limits; each must not exceed the
		/// creator's own value, so the creator meets them.
		/// </summary>
		public int reputation;
		public int level;
		public int academyLevel;

		public int clanId;

		private ClanData_Description _description;
		private ClanData_Conditions _conditions;
		private ClanData_Invites _invite;
		private ClanData_Users _users;
		private ClanData_UserStatus _status;
		private ClanData_UserState _state;
		
		public ComClan_Create() : base()
		{
		}

		override protected void _execute()
		{
			if (clans.info.initClanCost != null)
			{
				ResourceCmds.CheckAndBuy(clans.info.initClanCost, NERTypes.CLAN_CREATE, _createAccept, _createDecline);
			}
			else
			{
				_createAccept();
			}
		}

		override protected bool _isValidate()
		{
			bool isValid = base._isValidate();
			if(isValid == false)
				return false;

			if (clans.stateInfo.inClan == true)
				return false;

			if(_isValidateCreateConditions() == false)
				return false;

			if(_isValidateConditions() == false)
				return false;

			if(_isValidateDescription() == false)
				return false;

			return true;
		}

		private bool _isValidateCreateConditions()
		{
			// A null condition set adds no requirement; a set one must report isTrue.
			if (clans.info.initClanConditions != null && clans.info.initClanConditions.isTrue == false)
			{
				return false;
			}
			return true;
		}

		private bool _isValidateConditions()
		{
			// Example: level 10 with levelsProxy.Level 8 fails, while level 8 passes.
			if (level > this.levelsProxy.Level)
				return false;

			if (reputation > this.resource.RealStore.GetCount(ReputationProxy.CURRENCY))
				return false;

			if (academyLevel > AcademyProxy.ViewedLevel)
				return false;

			return true;
		}

		private bool _isValidateDescription()
		{
			if (clanName == null)
				return false;

			// Both bounds are inclusive: a name exactly name_length_min or name_length_max
			// characters long passes.
			if (clanName.Length < clans.info.name_length_min)
				return false;

			if (clanName.Length > clans.info.name_length_max)
				return false;

			return true;
		}

		private void _createDecline()
		{
			// Ignores a decline that arrives after reset or completion.
			if(in_proccess == false)
				return;

			_execute_complete(OUT_ERROR);
		}

		private void _createAccept()
		{
			if(in_proccess == false)
				return;

			// The task is registered under the same name that reset removes.
			mainMod.addTask(true, "ComClan_Create");
			ResourceCmds.Process(clans.info.initClanCost, true, true);

			// The description and conditions are kept in fields so _createComplete can stamp them
			// with the server's clan id before storing them.
			_description = new ClanData_Description();
			_description.name = clanName;
			_description.emblem = clanEmblem;

			_conditions = new ClanData_Conditions();
			_conditions.type = clanType;
			_conditions.level = level;
			_conditions.academyLevel = academyLevel;
			_conditions.reputation = reputation;
			srv.CreateClan(_description, _conditions).addOnce(_createComplete);
		}

		private void _createComplete(int clanId)
		{
			if (in_proccess == false)
			{
				return;
			}

			// Each record gets the server-issued clanId before store.add, because the store is
			// read by clan id and data type, as ComClan_GetData does.
			_description.clanId = clanId;
			store.add(_description);

			_conditions.clanId = clanId;
			store.add(_conditions);

			_state = new ClanData_UserState();
			_state.clanId = clanId;
			store.add(_state);

			_invite = new ClanData_Invites();
			_invite.clanId = clanId;
			store.add(_invite);

			_users = new ClanData_Users();
			_users.clanId = clanId;
			ClanUser user = new ClanUser();
			user.gid = UserProxy.Gid;
			user.timestamp = serverTime.CurrentTime;
			_users.addUser(user);
			store.add(_users);

			// The creator is recorded as MANAGER, which is the status ComClan_ChangeStatus
			// requires for changing other members.
			_status = new ClanData_UserStatus();
			_status.clanId = clanId;
			ClanUserStatus userStatus = new ClanUserStatus();
			userStatus.gid = UserProxy.Gid;
			userStatus.status = ClanUserStatus.MANAGER;
			userStatus.timestamp = serverTime.CurrentTime;
			_status.usersStatus[userStatus.gid] = userStatus;
			store.add(_status);

			// stateInfo.clanId is set before JOINED_THE_CLAN is dispatched, so listeners can
			// already read the new clan id.
			clans.stateInfo.timestampUpdate = serverTime.CurrentTime;
			clans.stateInfo.clanId = clanId;
			clans.JOINED_THE_CLAN.dispatch();

			_execute_complete();
		}

		override public void reset()
		{
			base.reset();
			mainMod.removeTask("ComClan_Create");
		}
	}
}
