/*
 * Crafting recipe entry with Current and Next objects and a button. Validate chains to UIComp and
 * passes all three references to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp.crafting
{
    public class CompCraftRecipe : UIComp
    {
        [SerializeField] public GameObject Current;
        [SerializeField] public GameObject Next;

        [SerializeField] public GameButton RendererButton;

        public override void Validate ()
        {
            base.Validate ();

            AssertNotNull(Current, "Current");
            AssertNotNull(Next, "Next");

            AssertNotNull(RendererButton, "RendererButton");
        }
    }
}
