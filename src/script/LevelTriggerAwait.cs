/*
 * Completes at once if the level already reaches TargetLevel; otherwise it subscribes to LEVEL_UP
 * and completes on the first dispatched level at or above it, and reset unsubscribes.
 */
namespace Brirerix.script
{
	using Glib.utils.triggers;
	using model.proxy;
	using comps;

	class LevelTriggerAwait: TriggerAbstract
	{
		public int TargetLevel;
		
		public LevelsProxy LevelsProxy;
		
		public SignalMng SignalMng;
		
		protected override void start( )
		{
			if (LevelsProxy.Level >= TargetLevel)
			{
				this.Complete();
			}
			else
			{
				SignalMng.LEVEL_UP.add(OnLevelUp);
			}
		}
		
		void OnLevelUp( int level)
		{
			if (level >= TargetLevel)
			{
				this.Complete();
			}
		}

		protected override void reset( )
		{
			SignalMng.LEVEL_UP.remove(OnLevelUp);
		}
	}
}
