/*
 * Opens the bubble window and passes the `BubbleData` as its payload. The window key comes from
 * `Unikey`, so bubbles sharing a `Unikey` share a window key.
 */
using Mivotix.Di;
using Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.gui.utils;

namespace Brirerix.controller.bubble {
	public class CmdShowBubble : ICommand {
		[Inject]
		public IUIRootManager UIRootManager;
		[Inject]
		public UIDataUtils    UIDataUtils;
	    
		private BubbleData _bubbleData;

		public CmdShowBubble() {}

		public CmdShowBubble Init(BubbleData data) {
			_bubbleData = data;
			return this;
		}

		public void execute() {
			var rootData = UIDataUtils.BubbleWindowData();
			rootData.UniKey = _bubbleData.Unikey;
			rootData.Data   = _bubbleData;

			if (_bubbleData.ShowOverWindows) {
				// With `ShowOverWindows` set, the conflict groups from `BubbleWindowData` are
				// cleared, so none are passed to `Open`.
				rootData.ConflictGroups = null;
			}

            UIRootManager.Open(rootData);
		}
	}
}
