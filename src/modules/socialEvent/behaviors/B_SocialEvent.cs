/*
 * Base for social event behaviors. init stores the event info, subclasses call _event to dispatch
 * EVENT with that info and a data object, and stopping removes every EVENT listener.
 */
using Glib.behavior;
using Brirerix.modules.socialEvent.data;
using org.osflash.signals;

namespace Brirerix.modules.socialEvent.behaviors
{
	public class B_SocialEvent : Behavior
	{
		protected SocialEventInfo_Base _info;
		
		public Signal<SocialEventInfo_Base, object> EVENT = new Signal<SocialEventInfo_Base, object> ();
		
		public void init (SocialEventInfo_Base info)
		{
			_info = info;
		}
		
		protected void _event (object data)
		{
			EVENT.dispatch (_info, data);
		}
		
		protected override void _stop ()
		{
			EVENT.removeAll ();
			
			base._stop ();
		}
	}
}
