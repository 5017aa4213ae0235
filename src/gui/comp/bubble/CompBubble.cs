/*
 * Serves as the base class for CompBubbleWithHeroes and holds a next button, which Validate
 * asserts after the base check.
 */
using Brirerix.gui.comp.list;
using UnityEngine;


namespace Brirerix.gui.comp.bubble {
    public class CompBubble : UIComp
    {
        [SerializeField] public GameButton BtnNext;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(BtnNext, "BtnNext");
        }
    }
}
