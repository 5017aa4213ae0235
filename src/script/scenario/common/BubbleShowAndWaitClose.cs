/*
 * Shows the given bubble, makes its next button interactive, and then waits until the UI root
 * keyed by the bubble's Unikey has actually closed before completing. The three steps run strictly
 * in sequence.
 */
using System.Collections;
using Brirerix.controller.bubble;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.script.proccess;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
    public class BubbleShowAndWaitClose : AsyncProccess
    {
        [Inject] public ProccessBuilder ProccessBuilder;
        [Inject] public UIInteractiveSystem UIInteractive;

        private BubbleData _bubbleData;

        public BubbleShowAndWaitClose(BubbleData data)
        {
            _bubbleData = data;
        }
        
        public override IEnumerator Execute()
        {
            yield return ProccessBuilder.Build(new PBubbleShow(_bubbleData));
            yield return ProccessBuilder.Build(new UIChangeInteractiveByLink(true, UILinks.BUBBLE_NEXT_BTN));
            yield return ProccessBuilder.Build(new PUIRootRealClosed(_bubbleData.Unikey));
            
            Complete("complete");
        }

        protected override void destroy()
        {
            // Removes the next-button interactive entry even when the process ends before the
            // bubble closes.
            UIInteractive?.RemoveInteractive(UILinks.BUBBLE_NEXT_BTN);
            base.destroy();
        }
    }
}
