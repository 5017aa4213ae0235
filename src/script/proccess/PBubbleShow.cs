/*
 * Shows a bubble, then completes with the key "complete" once the UI root registered under the
 * bubble's Unikey is open. That happens at once if IsMediatorOpen already reports it, or otherwise
 * on the UIRootOpenEnd dispatch whose UniKey matches. destroy removes the open listener.
 */
using System.Collections;
using Brirerix.Glib.utils;
using Brirerix.controller.bubble;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.proccess
{
    public class PBubbleShow : AsyncProccess
    {
        [Inject]
		public BubbleCmds BubbleCmds;

		[Inject]
		public UIRootMngProxy UIRootMngProxy;

        [Inject]
		public GuiSignals GuiSignals;

        private BubbleData _bubbleData;

        public PBubbleShow(BubbleData data)
        {
            _bubbleData = data;
        }

		protected override void destroy()
		{
			if (GuiSignals != null) {
				GuiSignals.UIRootOpenEnd.remove (onUIOpened);
			}
			base.destroy();
		}

		public override IEnumerator Execute ()
		{
			BubbleCmds.ShowBubble (_bubbleData);
			if (UIRootMngProxy.IsMediatorOpen(_bubbleData.Unikey)) {
				Complete ("complete");
			} else {
				GuiSignals.UIRootOpenEnd.add (onUIOpened);
			}
			yield break;
		}

		void onUIOpened(UIRootData data){
			if (data.UniKey == _bubbleData.Unikey) {
				Complete ("complete");
			}
		}
    }
}
