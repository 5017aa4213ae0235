/*
 * Fires its event once, with null data, as soon as it starts.
 */
namespace Brirerix.modules.socialEvent.behaviors
{
	public class B_SocialEvent_EnterGame : B_SocialEvent
	{
		protected override void _start ()
		{
			base._start ();
			
			_event (null);
		}
	}
}
