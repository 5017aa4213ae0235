/*
 * Debug row that wraps a GameButton. At init the button is marked always interactive. onClick is
 * subscribed only while the row is enabled, and a click runs Data.AcceptAction if one is set.
 */
using Brirerix.gui.comp;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.debug
{
	public class UIDebugItemButton : UIDebugItemBase<DebugItemDataButton, GameButton>
	{
		protected override void init()
		{
			base.init();
			View.SetObjectKey(UILinks.ALWAYS_INTERACTIVE);
		}

		protected override void enable()
		{
			base.enable();
			View.Click.add(onClick);
		}

		protected override void disable()
		{
			View.Click.remove(onClick);
			base.disable();
		}
		
		private void onClick(PointerEventData obj)
		{
			if (Data.AcceptAction != null)
			{
				Data.AcceptAction();
			}
		}
	}
}
