/*
 * Drives the receiver side of one invite: it waits for the configured trigger, or goes straight on
 * when none is set, then asks the server whether the invite can be handled. On approval it runs a
 * ComInvite_Handle command over the collected models. When that command finishes, it marks every
 * model HANDLED and stops itself. A refusal sends it back to waiting for the trigger.
 */
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.catalystEvent;
using Brirerix.net.bridge;
using Brirerix.modules.invites.com;
using Brirerix.modules.invites.data;
using Glib.behavior;
using Glib.utils;
using Brirerix;
namespace Brirerix.modules.invites
{
	public class B_RecInviteController: Behavior
	{
		[Inject]
        public GameEventsMng events;
		[Inject]
		public INetBridge_Invites srv;

		/// <summary>
		/// Filled through addModel; the command receives this same list object, and _onHandled
		/// marks each entry HANDLED.
		/// </summary>
		private List<InviteModel> _models =new  List<InviteModel>();
		private InviteInfo _info;
		private TriggerHandler _triggerHandler;
		private ComInvite_Handle _com;
		//======================================================
		public B_RecInviteController(InviteInfo info):base()
		{
			_info =info;
		}
		//======================================================
		public void addModel(InviteModel invite)
		{
			_models.Add(invite);
		}
		protected override void _start()
		{
			base._start();
			
			_listen();
		}
		//======================================================
		private void _listen()
		{
			if(_info.trigger !=null)
			{
				// A new trigger handler is built on each _listen call, because _onTrigger destroys
				// the previous one before querying the server.
				_triggerHandler = events.triggerHandler_byInfo(_info.trigger);
				_triggerHandler.add (_onTrigger);
				_triggerHandler.listen();
			}
			else
			_onTrigger();
		}
		private void _handle()
		{
			// Any earlier command is reset before it is replaced, so it does not stay active
			// alongside the new one.
			if(_com !=null)
			{
				_com.reset();
			}
				
			_com = injector.GetInstance(typeof(ComInvite_Handle)) as ComInvite_Handle;
			_com.info =_info;
			_com.models =_models;
			_com.finish.addOnce(_onHandled);
			_com.execute();
		}
		//======================================================
		private void _onHandled()
		{
			foreach(var model in _models)
			{
				model.state =InviteStates.HANDLED;
			}
			
			stop();
		}
		private void _onTrigger()
		{
			if(_triggerHandler !=null )
			{
				_triggerHandler.destroy();
			}
				
			srv.CanHandle(_info.id).addOnce(_actualComplete);
		}
		private void _actualComplete(bool isAccess)
		{
			// Replies that arrive while _inProccess is false are ignored.
			if(!_inProccess)
				return;
			
			if(isAccess) 
			{
				_handle();
				return;
			}
			
			// Refused: wait for the trigger again; with no trigger configured this re-queries the
			// server at once through _onTrigger.
			_listen();
		}
		//======================================================
		protected override void _stop()
		{
			// Both the command and the trigger are released before base._stop.
			if(_com !=null)
			{
				_com.reset();
			}
			
			_com = null;
			
			if(_triggerHandler !=null )
			{
				_triggerHandler.destroy();
			}
				
			_triggerHandler =null;
			
			base._stop();
		}
	}
}
