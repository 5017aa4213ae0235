/*
 * Bubble state with one message and no heroes. dataChanged takes the current frame, validates the
 * optional background and foreground links and shows the frame's first message.
 */
using Brirerix.controller.bubble;
using Brirerix.gui.comp.bubble;
using Brirerix.gui.utils;
using Di = Mivotix.Di;

namespace Brirerix.gui.controls.bubble
{
    public class UiBubbleStateWithoutHeroes: UiBubbleState<CompBubbleWithoutHeroes>
    {
        [Di.Inject]
        public UIBuilder UIBuilder;
        
        private UiBubbleMessage _message;

        protected override void init()
        {
            base.init();

            // View.BubbleMessage is expected to be set, since the message is built without a null
            // check, unlike the slots in the heroes variant.
            _message = UIBuilder.BuildBubbleMessage(View.BubbleMessage, this);
        }

        public override void dataChanged()
        {
            base.dataChanged();
            
            var frame = Data.GetCurrentFrame();

            if (View.Bg != null)
            {
                View.Bg.Validate(frame.BgLink);
            }
            
            if (View.Fg != null)
            {
                View.Fg.Validate(frame.FgLink);
            }

            _message.Data = frame.Message1;
        }
        
    }
}
