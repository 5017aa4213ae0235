/*
 * Holds two state objects, StateOrder and StateReady, and checks both before calling
 * base.Validate.
 */
using UnityEngine;

namespace Brirerix.gui.comp.balancer {
    public class CompBalancerSelectedInfo : UIComp
    {
        [SerializeField] public GameObject StateOrder;
        [SerializeField] public GameObject StateReady;

        public override void Validate()
        {
            AssertNotNull(StateOrder, "StateOrder");
            AssertNotNull(StateReady, "StateReady");
            base.Validate();
        }

        /// <summary>
        /// Unity calls OnDisable whenever this component or its GameObject is disabled, and here it
        /// only writes a debug log line.
        /// </summary>
        private void OnDisable()
        {
            Debug.Log("CompBalancerSelectedInfo::OnDisable");
        }
    }
}
