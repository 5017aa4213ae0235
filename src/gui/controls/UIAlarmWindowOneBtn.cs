/*
 * Alarm window variant that hides the Cancel button, leaving only OK.
 */
using Brirerix.gui.core;
using Brirerix.gui.comp;

namespace Brirerix.gui.controls
{
	public class UIAlarmWindowOneBtn : UiAlarmWindow
	{
		protected override void init()
		{
			base.init();
			View.Cancel.gameObject.SetActive(false);
		}
	}
}
