/*
 * A debug list entry set to the button renderer state, carrying AcceptAction.
 */
using System;

namespace Brirerix.gui.controls.debug {

	public class DebugItemDataButton:DebugItemData{
		public Action AcceptAction;
		public DebugItemDataButton() {
			RendererState = DebugItemState.Button;
		}
	}
}
