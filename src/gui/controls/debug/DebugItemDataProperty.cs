/*
 * A debug list entry set to the property renderer state; GetValueFunction supplies a string.
 */
using System;

namespace Brirerix.gui.controls.debug {

	public class DebugItemDataProperty : DebugItemData {
		public Func<string> GetValueFunction;
		public DebugItemDataProperty() {
			RendererState = DebugItemState.Property;
		}
	}
}
