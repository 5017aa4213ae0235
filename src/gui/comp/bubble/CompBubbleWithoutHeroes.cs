/*
 * Bubble variant holding a message plus background and foreground images. After the CompBubble
 * check only BubbleMessage goes to AssertNotNull; Bg and Fg are not checked here.
 */
using UnityEngine;

namespace Brirerix.gui.comp.bubble
{
    public class CompBubbleWithoutHeroes : CompBubble
    {
        [SerializeField] public CompBubbleMessage BubbleMessage;
        [SerializeField] public CompImage Bg;
        [SerializeField] public CompImage Fg;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(BubbleMessage, "BubbleMessage");
        }
    }
}
