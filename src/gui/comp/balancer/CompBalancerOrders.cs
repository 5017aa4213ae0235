/*
 * Binds the orders view: a CompListDesign of items, a CompBalancerSelectedInfo panel, a heading, a
 * hero container and a close button. Validate checks all five references with AssertNotNull before
 * calling base.Validate.
 */
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.balancer {
    public class CompBalancerOrders : UIComp {
        [SerializeField] public CompListDesign ItemsList;
        [SerializeField] public CompBalancerSelectedInfo SelectedInfo;
        [SerializeField] public LocalizeText TxtHead;
        [SerializeField] public GameObject HeroContainer;
        [SerializeField] public GameButton BtnClose;

        public override void Validate()
        {
            AssertNotNull(ItemsList, "ItemsList");
            AssertNotNull(SelectedInfo, "SelectedInfo");
            AssertNotNull(TxtHead, "TxtHead");
            AssertNotNull(HeroContainer, "HeroContainer");
            AssertNotNull(BtnClose, "BtnClose");
            base.Validate();
        }
    }
}
