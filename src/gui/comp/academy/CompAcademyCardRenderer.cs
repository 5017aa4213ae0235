/*
 * Holds a container and three alternative prefabs for an academy card slot: empty, card and not
 * available. It also holds the button covering the slot.
 */
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyCardRenderer : UIComp 
    {

        [SerializeField]
        public GameObject Container;

        [SerializeField]
        public GameObject EmptyPrefab;

        [SerializeField]
        public GameObject CardPrefab;

        [SerializeField]
        public GameObject NotAvailablePrefab;

        [SerializeField]
        public GameButton RendererButton;

        /// <summary>
        /// Unlike most components here, this one asserts its own fields before running
        /// base.Validate.
        /// </summary>
        public override void Validate()
        {
            AssertNotNull(Container, "Container");
            AssertNotNull(EmptyPrefab, "EmptyPrefab");
            AssertNotNull(CardPrefab, "CardPrefab");
            AssertNotNull(NotAvailablePrefab, "NotAvailablePrefab");
            AssertNotNull(RendererButton, "RendererButton");

            base.Validate();
        }
    }
}
