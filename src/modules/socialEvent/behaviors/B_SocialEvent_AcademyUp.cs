/*
 * While running, listens for academy level changes and reports the current AcademyProxy.Level as
 * event data. Stopping unsubscribes before the base stop clears EVENT.
 */
using Brirerix.controller.academy;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.modules.socialEvent.behaviors
{
	public class B_SocialEvent_AcademyUp : B_SocialEvent
	{
		[Inject]
		public AcademySignals AcademySignals;
		[Inject]
		public AcademyProxy AcademyProxy;

		protected override void _start ()
		{
			base._start ();
			
			AcademySignals.LevelChanged.add (_onLevelChanged);
		}
		
		protected override void _stop()
		{
			AcademySignals.LevelChanged.remove (_onLevelChanged);
			
			base._stop ();
		}

		private void _onLevelChanged()
		{
			_event(AcademyProxy.Level);
		}
	}
}
