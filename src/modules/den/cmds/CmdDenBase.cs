using Mivotix.Di;

namespace Brirerix.modules.den.cmds
{
	/// <summary>
	/// Shared part of the den commands.
	/// </summary>
	public class CmdDenBase
	{
		[Inject]
		public DenModule den;

		protected bool isState(int state)
		{
			return den.IsReady && !den.IsLocked && den.initInfo.state == state;
		}

		protected void closeWindow()
		{
			den.CLOSE_WINDOW.dispatch();
		}
	}
}
