/*
 * Notification flag that shows Data.Text in an optional counter label and shows its icon only when
 * Data.IsIconVisible is set; the icon stays hidden until data arrives.
 */
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;


namespace Brirerix.gui.controls
{
	public class UiFlagNotif : UiMediator<NotificationData, CompFlagNotif1>
	{

		protected override void init() {
			base.init();
			View.Image.gameObject.SetActive(false);
		}

		 public override void dataChanged() {
			base.dataChanged();
			if (View.TxtCount != null) {
				View.TxtCount.text = Data.Text;
			}
			View.Image.gameObject.SetActive(Data.IsIconVisible);
		}
	}
}
