/*
 * Base for bubble state mediators, with a FrameComplete signal. Destroy removes that signal's
 * listeners before the base destroy, so none of them outlive the mediator.
 */
using Brirerix.controller.bubble;
using Brirerix.gui.comp.bubble;
using org.osflash.signals;

namespace Brirerix.gui.controls.bubble
{
    public class UiBubbleState<TView>: UiMediatorComposite<BubbleData, TView> 
        where TView : CompBubble
    {
        public Signal FrameComplete = new Signal();

        public override void Destroy(bool destroyGameObject = true)
        {
            FrameComplete.removeAll();
            
            base.Destroy(destroyGameObject);
        }
    }
}
