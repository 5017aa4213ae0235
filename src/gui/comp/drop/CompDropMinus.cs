/*
 * Holds an image and a localized text. Validate chains to UIComp and passes both to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp.drop
{
    public class CompDropMinus : UIComp
    {
        [SerializeField] public CompImage Image;
        [SerializeField] public LocalizeText Text;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Image, "Image");
            AssertNotNull(Text, "Text");
        }
    }
}
