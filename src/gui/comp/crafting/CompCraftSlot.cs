/*
 * Crafting slot view holding one GameObject for each slot state (buy, ready, in process, waiting,
 * empty, buy confirmation, not available) plus a renderer button. Validate chains to UIComp, then
 * passes all seven state objects and the button to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp.crafting
{
    public class CompCraftSlot : UIComp
    {
        [SerializeField] public GameObject Buy;
        [SerializeField] public GameObject Ready;
        [SerializeField] public GameObject Proccess;
        [SerializeField] public GameObject Waiting;
        [SerializeField] public GameObject Empty;
        [SerializeField] public GameObject BuyAccept;
        [SerializeField] public GameObject NotAvailable;

        [SerializeField] public GameButton RendererButton;


        public override void Validate ()
        {
            base.Validate ();

            AssertNotNull(Buy, "Buy");
            AssertNotNull(Ready, "Ready");
            AssertNotNull(Proccess, "Proccess");
            AssertNotNull(Waiting, "Waiting");
            AssertNotNull(Empty, "Empty");
            AssertNotNull(NotAvailable, "NotAvailable");
            AssertNotNull(BuyAccept, "BuyAccept");

            AssertNotNull(RendererButton, "RendererButton");
        }
    }
}
