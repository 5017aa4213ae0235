/*
 * Holds three state objects for a root window. Its fields lack SerializeField, but Unity still
 * serializes them because they are public. Validate asserts all three after the base check.
 */
using UnityEngine;
namespace Brirerix.gui.comp.balancer {
    public class CompBalancerWindow : CompRoot
    {
        public GameObject StateOrders;
        public GameObject StateAward;
        public GameObject StateBoxes;
        

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(StateOrders, "StateOrders");
            AssertNotNull(StateAward, "StateAward");
            AssertNotNull(StateBoxes, "StateBoxes");
        }
    }
}
