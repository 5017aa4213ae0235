/*
 * Binds the parts of one slot renderer: four GameObjects named Disable, Order, Ready and
 * OrderToFull, plus a CanvasGroup, a container object and the renderer's SelectableButton.
 * Validate runs the base check, then asserts all seven references, checking Ready before Order.
 */
using Brirerix.gui.comp.selectable;
using UnityEngine;

namespace Brirerix.gui.comp.balancer {
    public class CompBalancerSlotRenderer : UIComp
    {
        [SerializeField] public GameObject Disable;
        [SerializeField] public GameObject Order;
        [SerializeField] public GameObject Ready;
        [SerializeField] public GameObject OrderToFull;
        /// <summary>
        /// CanvasGroup is the Unity component that sets alpha, interactivity and raycast blocking
        /// for every child of its GameObject at once.
        /// </summary>
        [SerializeField] public CanvasGroup CanvasGroup;
        [SerializeField] public GameObject Container;
        [SerializeField] public SelectableButton RendererButton;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Disable, "Disable");
            AssertNotNull(Ready, "Ready");
            AssertNotNull(Order, "Order");
            AssertNotNull(OrderToFull, "OrderToFull");
            AssertNotNull(CanvasGroup, "CanvasGroup");
            AssertNotNull(Container, "Container");
            AssertNotNull(RendererButton, "RendererButton");
        }
    }
}
