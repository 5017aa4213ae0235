/*
 * Completes at start only when both the current and the waiting level reach TargetLevel; it never
 * listens for later level changes.
 */
namespace Brirerix.script
{
	using Glib.utils.triggers;
	using model.proxy;

	class LevelTrigger: TriggerAbstract
	{
		public int TargetLevel;
		
		public LevelsProxy LevelsProxy;
		
		protected override void start( )
		{
			if (LevelsProxy.Level >= TargetLevel && LevelsProxy.WaitingLevel >= TargetLevel)
			{
				this.Complete();
			}
		}
		
		protected override void reset( )
		{
			
		}
	}
}
