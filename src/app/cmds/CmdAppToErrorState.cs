/*
 * Stops all scripts and closes the network channel, then signals the error state on the current
 * inner application, read from AppData.Application.
 */
using Brirerix.Glib.utils.commands;
using Brirerix.net;
using Brirerix.script.core;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.app.cmds
{
	public class CmdAppToErrorState : ICom
	{
		[Inject] public ProccessCycle ProccessCycle;
		[Inject] public INetCmds NetCmds;

		public CmdAppToErrorState( )
		{
		}

		public void Execute( )
		{
			ProccessCycle.DestroyAllScripts( );
			NetCmds.CloseChannel( );
			AppData.Application.AppToErrorState.dispatch( );
		}
	}
}
