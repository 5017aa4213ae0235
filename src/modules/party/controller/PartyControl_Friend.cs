/*
 * Party controller for a friend's party. Once access is granted, it reads that friend's party
 * labels from player info and follows server pushes for that gid. Opening also requires the party
 * label controller to be accessed. UNDEFINED and RESPAWN_1 share the default friend state.
 * _destroy drops both the server subscription for the gid and the update listener.
 */
using System;
using System.Collections.Generic;
using org.osflash.signals;
using Glib.nk.errors;
using Brirerix.model.proxy;
using Brirerix.modules.labels;
using Brirerix.modules.playerInfo;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.party.states;
using Brirerix.locations;
using Brirerix.modules.party.data;
using Brirerix.modules.clan;
using Brirerix.net.bridge;
using Brirerix.modules.playerInfo.info;
using Brirerix.modules.playerInfo.handlers;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.modules.stateMachine;
using Brirerix.modules.labels.data;

namespace Brirerix.modules.party.controller
{
	public class PartyControl_Friend : PartyControl_Base
	{

		[Inject]
		public PlayerInfoMng playerInfoMng;
		
		[Inject]
		public LabelsMng labels;

		public virtual FriendsLabelControl labelControl
		{
			get
			{
				return playerInfoMng.getFriendLabels(gid);
			}
		}
		
		protected override string _scriptKey
		{
			get
			{
				return "friend_location";
			}
		}
		
		private PlayerInfo_LabelsBase _playerInfo;
		public virtual PlayerInfo_LabelsBase playerInfo
		{
			get
			{
				return _playerInfo;
			}
		}
		
		public override void alreadyAccessed()
		{
			base.alreadyAccessed();
			
			// _playerInfo is set only here, so getLabels and getSlotLabel need access to have been
			// granted first.
			_playerInfo = playerInfoMng.getInfo(_gid, "labels") as PlayerInfo_LabelsBase;
		}
		
		public virtual List<LabelStateInfo_Party> getLabels()
		{
			if (destroyed) throw new Exception("Object is destroyed!");
			
			List<LabelStateInfo_Party> res = new List<LabelStateInfo_Party>();
			// Keeps only party labels out of all of the friend's labels, in the map's value order.
			foreach (LabelStateInfo_Base label in _playerInfo.labelsMap.Values)
			{
				if (label is LabelStateInfo_Party) res.Add(label as LabelStateInfo_Party);
			}
			return res;
		}
		
		public virtual LabelStateInfo_Party getSlotLabel(int slotIndex)
		{
			if (destroyed) throw new Exception("Object is destroyed!");
			// A slot's label is found by the sign LabelUtils builds from the slot index.
			return _playerInfo.getLabel_bySign(LabelUtils.partySign(slotIndex)) as LabelStateInfo_Party;
		}
		
		protected override bool _isValidateToOpen()
		{
			return base._isValidateToOpen() && labels.controllerIsAccessed(LabelTypes.PARTY);
		}
		
		protected override void _initStateToStateMachine()
		{
			state_machine.registerState(PartyStates.UNDEFINED, new PartyStateFriends_Default(gid));
			state_machine.registerState(PartyStates.RESPAWN_1, new PartyStateFriends_Default(gid));
			state_machine.registerState(PartyStates.IN_ORDER, new PartyStateFriends_InOrder(gid));
			state_machine.registerState(PartyStates.IN_AWARD, new PartyStateFriends_InAward(gid));
		}
		
		protected override void _init()
		{
			base._init();
			if (info.isAccess) alreadyAccessed();
			// Subscribed for every server update; _stateUpdated keeps only this friend's gid.
			srv.PartyUserUpdated.add(_stateUpdated);
		}
		
		private void _stateUpdated(int gid, PartyInfo updateInfo)
		{
			if (destroyed) throw new Exception("Object is destroyed!");
			
			if (gid != _gid) return;
			
			// The old access flag and state are captured before _info is replaced, so the change
			// can be detected.
			bool wasAccess = info.isAccess;
			int state = info.state;
			_info = updateInfo;
			
			// Gaining access takes priority; e.g. an update that flips access on and moves state 0
			// to 3 only calls alreadyAccessed and starts no state.
			if (!wasAccess && updateInfo.isAccess)
			{
				alreadyAccessed();
			}
			else if (state != _info.state)
			{
				state_machine.startState(_info.state);
			}
		}
		
		protected override void _destroy()
		{
			srv.UserRemoveSubscription(_gid);
			srv.PartyUserUpdated.remove(_stateUpdated);
			base._destroy();
		}
		
	}
}
