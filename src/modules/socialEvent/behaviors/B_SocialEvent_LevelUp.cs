/*
 * While running, forwards each level-up dispatched on SignalMng.LEVEL_UP as an event carrying the
 * dispatched level.
 */
using Brirerix.comps;
using Brirerix.model.proxy;
using Brirerix.modules.socialEvent.data;
using Mivotix.Di;

namespace Brirerix.modules.socialEvent.behaviors
{
	public class B_SocialEvent_LevelUp : B_SocialEvent
	{
		[Inject]
		public SignalMng signals;
		[Inject]
        public LevelsProxy levelsProxy;

		protected override void _start ()
		{
			base._start ();
			signals.LEVEL_UP.add(_onLevelUp);
		}

        protected override void _stop()
        {
            signals.LEVEL_UP.remove(_onLevelUp);
            base._stop();
        }

		private void _onLevelUp(int level)
		{
			SocialEventInfo_LevelUp socialEventInfo_LevelUp = _info as SocialEventInfo_LevelUp;

			// The gate compares the player's current level from levelsProxy with minLvl, not the
			// dispatched value. The cast expects _info to be a SocialEventInfo_LevelUp.
			if (socialEventInfo_LevelUp.minLvl <= levelsProxy.Level)
			{
				_event(level);
			}
		}
	}
}
