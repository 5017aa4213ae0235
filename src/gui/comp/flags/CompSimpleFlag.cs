/*
 * Flag that adds an image to CompFlagBase. Validate also passes Image to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp.flags
{
    public class CompSimpleFlag : CompFlagBase
    {
        [SerializeField] public CompImage Image;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Image, "Image");
        }
    }
}
