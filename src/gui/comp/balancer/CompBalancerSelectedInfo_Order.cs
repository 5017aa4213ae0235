/*
 * Binds an order panel: an item point, a CompSimpleList of awards, load and help buttons that are
 * both TextGameButtons, and an award label. Validate checks all five references, BtnHelp before
 * BtnLoad, and then calls base.Validate.
 */
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.balancer {
    public class CompBalancerSelectedInfo_Order : UIComp
    {
        [SerializeField] public CompItemPoint ItemPoint;
        [SerializeField] public CompSimpleList Awards;
        [SerializeField] public TextGameButton BtnLoad;
        [SerializeField] public TextGameButton BtnHelp;
        [SerializeField] public LocalizeText TxtAward;

        public override void Validate()
        {
            AssertNotNull(ItemPoint, "ItemPoint");
            AssertNotNull(Awards, "Awards");
            AssertNotNull(BtnHelp, "BtnHelp");
            AssertNotNull(BtnLoad, "BtnLoad");
            AssertNotNull(TxtAward, "TxtAward");
            base.Validate();
        }
    }
}
