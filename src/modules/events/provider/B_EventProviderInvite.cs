/*
 * Invite-event provider that adds invite and level signals on top of the base state signal. While
 * listening, it subscribes to the controller's INVITE_ACCEPTED and to the state info's
 * INVITE_ADDED, INVITE_SPENDED and LEVEL_UP. It re-dispatches each through its own lazily made
 * signal. Queries return null, or -1 for level, until data is validated and the event resolves to
 * an invite controller.
 */
using System.Collections.Generic;
using Brirerix.modules.events.data;
using Brirerix.confs.info_mng;
using org.osflash.signals;
using Brirerix.modules.events.controller;
using Brirerix.items;
using Brirerix.model.account;
using Brirerix.modules.playerInfo.info;
using Mivotix.Di;

namespace Brirerix.modules.events.provider
{
	public class B_EventProviderInvite : B_EventProviderBase
	{

		[Inject]
		public InvitesInfoManager invitesInfo = null;

		private Signal<int> _INVITE_ACCEPTED;
		private Signal<int> _INVITE_SENDED;
		private Signal<int> _INVITE_SPENDED;
		private Signal _LEVEL_UP;

		public virtual Signal<int> INVITE_ACCEPTED
		{
			get{
				if(_INVITE_ACCEPTED==null)
					_INVITE_ACCEPTED = new Signal<int>();

				return _INVITE_ACCEPTED;
			}
		}

		public virtual Signal<int> INVITE_SENDED
		{
			get{
				if(_INVITE_SENDED==null)
					_INVITE_SENDED = new Signal<int>();

				return _INVITE_SENDED;
			}
		}

		public virtual Signal<int> INVITE_SPENDED
		{
			get{
				if(_INVITE_SPENDED==null)
					_INVITE_SPENDED = new Signal<int>();

				return _INVITE_SPENDED;
			}
		}

		public virtual Signal LEVEL_UP
		{
			get{
				if(_LEVEL_UP==null)
					_LEVEL_UP = new Signal();

				return _LEVEL_UP;
			}
		}

		public virtual int level
		{	
			// -1 means not validated or no invite controller.
			get{ return _data_validated && _targetEvent!=null ? _targetEvent.targetStateInfo.level : -1; }
		}

		/// <summary>
		/// Null when the event is missing or its controller is not an invite controller.
		/// </summary>
		private controller.B_EventControllerInvite _targetEvent {
			get {return _event as controller.B_EventControllerInvite;}
		}

		public B_EventProviderInvite ()
		{
		}


		protected override void _startListenEvent ()
		{
			base._startListenEvent ();

			if(_targetEvent!=null)
			{
				_targetEvent.INVITE_ACCEPTED.add(_inviteAccepted);

				// The state info's INVITE_ADDED is re-exposed as INVITE_SENDED.
				_targetEvent.targetStateInfo.INVITE_ADDED.add(_inviteSended);
				_targetEvent.targetStateInfo.INVITE_SPENDED.add(_inviteSpended);

				_targetEvent.targetStateInfo.LEVEL_UP.add(_levelUp);
			}
		}


		private void _inviteAccepted(int inviteUid)
		{
			if(_INVITE_ACCEPTED!=null)
				_INVITE_ACCEPTED.dispatch(inviteUid);
		}


		private void _inviteSended(int inviteUid)
		{
			if(_INVITE_SENDED!=null)
				_INVITE_SENDED.dispatch(inviteUid);
		}

		private void _inviteSpended(int inviteUid)
		{
			if(_INVITE_SPENDED!=null)
				_INVITE_SPENDED.dispatch(inviteUid);
		}

		private void _levelUp()
		{
			if(_LEVEL_UP!=null)
				_LEVEL_UP.dispatch();
		}


		protected override void _stopListenEvent ()
		{
			// Must mirror _startListenEvent so that every handler added there is removed; the base
			// class then removes the STATE_CHANGED handler.
			if(_targetEvent!=null)
			{
				_targetEvent.INVITE_ACCEPTED.remove(_inviteAccepted);
				
				_targetEvent.targetStateInfo.INVITE_ADDED.remove(_inviteSended);
				_targetEvent.targetStateInfo.INVITE_SPENDED.remove(_inviteSpended);

				_targetEvent.targetStateInfo.LEVEL_UP.remove(_levelUp);
			}

			base._stopListenEvent ();
		}

		public virtual List<InviteLink> getInvitesWaitToSpent()
		{
			if(_data_validated && _targetEvent!=null)
				return _targetEvent.getInvitesWaitToSpent();

			return null;
		}

		public virtual InviteLink getInvite_byUserID(UserID user)
		{
			if(_targetEvent==null || !_data_validated)
				return null;

			return _targetEvent.getInvite_byUserID(user);
		}

		public virtual InviteLink getInvite(int inviteUid)
		{
			if(_targetEvent==null || !_data_validated)
				return null;
			
			return _targetEvent.getInvite(inviteUid);
		}


		protected override void _destroy ()
		{
			// Each signal is cleared and nulled, so the relay methods skip dispatch until a getter
			// recreates it.
			if(_LEVEL_UP!=null)
				_LEVEL_UP.removeAll();
			_LEVEL_UP = null;

			if(_INVITE_SPENDED!=null)
				_INVITE_SPENDED.removeAll();
			_INVITE_SPENDED = null;

			if(_INVITE_SENDED!=null)
				_INVITE_SENDED.removeAll();
			_INVITE_SENDED = null;

			if(_INVITE_ACCEPTED!=null)
				_INVITE_ACCEPTED.removeAll();
			_INVITE_ACCEPTED = null;

			base._destroy ();
		}
	}
}
