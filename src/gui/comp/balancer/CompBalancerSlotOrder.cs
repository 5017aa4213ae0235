/*
 * Holds one CompItemPoint for a slot. Validate runs the base check, then passes ItemPoint to
 * AssertNotNull.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.balancer {
    public class CompBalancerSlotOrder : UIComp
    {
        [SerializeField] public CompItemPoint ItemPoint;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(ItemPoint, "ItemPoint");
        }
    }
}
