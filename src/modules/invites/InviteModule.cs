/*
 * Loads invite state from the server in Init, and reports initComplete only once that reply
 * arrives, so _stateInfo is set before _before_ready reads it. Before becoming ready, it groups
 * every ACTUAL received invite by invite id into one B_RecInviteController per id, registered
 * through bc.add. It also listens for server notices that an invite this player sent was handled.
 * On such a notice it stamps that sender model with server time, marks it HANDLED and republishes
 * the uid through SENT_INVITE_HANDLED.
 */
using Mivotix.Di;
using Brirerix;
using Brirerix.catalystEvent;
using Brirerix.confs;
using Brirerix.net.bridge;
using Brirerix.modules.invites.com;
using Brirerix.modules.invites.data;
using Brirerix.model.account;
using Brirerix.confs.info_mng;
using Brirerix.net;
using Glib.behavior;
using org.osflash.signals;
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.modules.invites
{
	public class InviteModule:Module
	{
		[Inject]
		public InvitesInfoManager infoManager;
		[Inject]
		public INetBridge_Invites srv;
		[Inject]
        public IServerTime serverTime;
		private InviteStateInfo _stateInfo;
		
		/// <summary>
		/// Keyed by invite id (model.id), not uid, so several received models with the same id
		/// share one controller.
		/// </summary>
		private Dictionary<int,B_RecInviteController> _handlers =new Dictionary<int, B_RecInviteController>(); 
		//============================================================
        public InviteModule ():base()
        {

        }
		
		public override void Init()
		{
			srv.Init().addOnce(_onInited);
		}
		private void _onInited(InviteStateInfo stateInfo)
		{
			_stateInfo =stateInfo;
			initComplete();
		}
		protected override void _before_ready()
		{
			base._before_ready();
			srv.HandledClb.add(_onSentInviteHandled);
			foreach(var model in _stateInfo.receiver_invites.Values)
			{
				if(model.state == InviteStates.ACTUAL)
				{
					
					B_RecInviteController handler;
					// TryGetValue leaves handler null when no controller exists for this id yet.
					// For example, the first model with id 5 creates one, and a second model with
					// id 5 is only added to it.
					_handlers.TryGetValue(model.id, out handler);
					if(handler ==null)
					{
						handler = new B_RecInviteController(infoManager.getInviteInfo(model.id));
						_handlers[model.id] =handler;
						bc.add(handler);
					}
					
					handler.addModel(model);
				}
			}
		}
		private void _onSentInviteHandled(int inviteUid)
		{
			var model = _stateInfo.getSenderInvite(inviteUid);
			// The null check covers uids not in sender_invites; the state check makes repeated
			// notices for the same uid dispatch only once.
			if(model!=null  && model.state != InviteStates.HANDLED)
			{
				model.timestamp = serverTime.CurrentTime;
				model.state = InviteStates.HANDLED;
				
				// The signal exists only if something read SENT_INVITE_HANDLED, so with no
				// subscribers nothing is dispatched.
				if(_SENT_INVITE_HANDLED !=null)
					_SENT_INVITE_HANDLED.dispatch(inviteUid);
			}
			
			
		}
		//=======================================================================
		public override void Destroy()
		{
			if(_SENT_INVITE_HANDLED !=null)
				_SENT_INVITE_HANDLED.removeAll();
			
			base.Destroy();
		}
		
		private Signal<int> _SENT_INVITE_HANDLED;
		public Signal<int> SENT_INVITE_HANDLED
		{
			get
			{
				// Created on first access, which is what later lets _onSentInviteHandled dispatch.
				if(_SENT_INVITE_HANDLED == null)
					_SENT_INVITE_HANDLED = new Signal<int>();
				
				return _SENT_INVITE_HANDLED;
			}
		}
		public InviteStateInfo stateInfo{get{return _stateInfo;}}
		
		public void sendInvite(InviteModel invite)
		{
			// Adds or replaces by uid, so a later handled notice for that uid finds this model.
			this._stateInfo.sender_invites[invite.uid] =invite;
		}
	}
}
