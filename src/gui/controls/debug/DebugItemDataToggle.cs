/*
 * A debug list entry set to the toggle renderer state, with a bool getter and a setter callback.
 */
using System;

namespace Brirerix.gui.controls.debug {

	public class DebugItemDataToggle:DebugItemData{
		public Action<bool> AcceptActionBool;
		public Func<bool> GetValueFunction;
		public DebugItemDataToggle() {
			RendererState = DebugItemState.Toggle;
		}
	}
}
