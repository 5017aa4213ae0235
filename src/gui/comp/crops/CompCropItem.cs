/*
 * Crop list entry with Available and Next objects and a button. Validate chains to UIComp and
 * passes all three to AssertNotNull.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.crops
{
    public class CompCropItem : UIComp
    {
        [SerializeField] public GameObject Available;
        [SerializeField] public GameObject Next;

        [SerializeField] public GameButton RendererButton;

        public override void Validate ()
        {
            base.Validate ();

            AssertNotNull(Available, "Available");
            AssertNotNull(Next, "Next");

            AssertNotNull(RendererButton, "RendererButton");
        }
    }
}
