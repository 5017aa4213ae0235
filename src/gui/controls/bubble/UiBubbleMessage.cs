/*
 * Pairs a title and a description text with a mediator that shows them. Null data hides the
 * bubble; other data shows it and fills whichever of the two text views exist.
 */
using Brirerix.gui.comp.bubble;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.gui.controls.bubble
{
    public class BubbleMessage
    {
        public TextData Title;

        public TextData Description;
    }
    
    public class UiBubbleMessage: UiMediatorComposite<BubbleMessage, CompBubbleMessage>
    {
        public override void dataChanged()
        {
            base.dataChanged();

            if (Data != null)
            {
                ChangeActive(true);
                
                // Title and Description views are optional, and a missing one is skipped.
                if (View.Title != null)
                {
                    View.Title.Data = Data.Title;
                }
                
                if (View.Description != null)
                {
                    View.Description.Data = Data.Description;
                }
            }
            else
            {
                ChangeActive(false);
            }
        }
    }
}
