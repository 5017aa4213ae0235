/*
 * Binds a slot made of one CompItemPoint and four CompImage fields, Image0 through Image3, which
 * are held as separate fields rather than as an array. Validate runs the base check, then asserts
 * all five references in field order.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.balancer {
    public class CompBalancerSlotOrderToFull : UIComp
    {
        [SerializeField] public CompItemPoint ItemPoint;
        [SerializeField] public CompImage Image0;
        [SerializeField] public CompImage Image1;
        [SerializeField] public CompImage Image2;
        [SerializeField] public CompImage Image3;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(ItemPoint, "ItemPoint");
            AssertNotNull(Image0, "Image0");
            AssertNotNull(Image1, "Image1");
            AssertNotNull(Image2, "Image2");
            AssertNotNull(Image3, "Image3");
        }
    }
}
