/*
 * Async command that asks the server to handle one invite. On success it grants the invite's
 * receiveAward items through ResourceCmds and completes; on refusal it completes with OUT_ERROR. A
 * main-mod task keyed by the invite id is added when the request goes out and removed in reset.
 * info must therefore be set before reset runs.
 */
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Glib.utils.commands;
using Brirerix.modules.invites.data;
using Brirerix.modules.modificator.mainMod;
namespace Brirerix.modules.invites.com
{
	public class ComInvite_Handle:AsyncCommand
	{
		[Inject]
        public IInjector injector;
		[Inject]
		public ResourceProxy resource;
		[Inject]
		public IResourceCmds ResourceCmds;
		[Inject]
		public INetBridge_Invites srv;
		[Inject]
		public IMainModMng mainMod;
		//==============================================================
		public List<InviteModel> models;
		public InviteInfo info;
		
		//============================================================	
		public ComInvite_Handle():base()
		{}
		
		public override void execute ()
		{
			base.execute ();
		}
		private void _onComplete()
		{}
		//==============================================================
		private void _onAccepted()
		{
			mainMod.addTask(true,"ComInvite_Handle"+info.id);
			srv.Handle(info.id).addOnce(_handled);
		}
		private void _handled(bool isAccess)
		{
			// Replies that arrive after the command left its in-process state are ignored.
			if(!in_proccess)
				return;
			if(isAccess)
			{
				// A null or empty award list skips resource processing but still completes
				// successfully.
				if(info.receiveAward !=null && info.receiveAward.Count >0)
				{
					ResourceCmds.Process(info.receiveAward,false,true);
				}
				_execute_complete();
			}
			else
				_execute_complete(OUT_ERROR);
		}
		public override void reset ()
		{
			base.reset ();
			// The key must match the one added in _onAccepted; for example, info.id 3 gives
			// "ComInvite_Handle3" in both places.
			mainMod.removeTask("ComInvite_Handle"+info.id);
		}
	}
}
