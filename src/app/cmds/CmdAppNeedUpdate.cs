/*
 * Marks the NeedUpdate phase, then asks the top-level application to show the update prompt
 * through its inner app.
 */
using Brirerix.Glib.utils.commands;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.app.cmds
{
	public class CmdAppNeedUpdate : ICom
	{
		[Inject] public AppProxy AppProxy;

		public CmdAppNeedUpdate( )
		{
		}

		public void Execute( )
		{
			AppProxy.CurrentProccesKey = global::Glib.commands.ProgressPhaseKey.FactoryMethod( "NeedUpdate", null );
			AppData.App.NewVersionAvailable( );
		}
	}
}
