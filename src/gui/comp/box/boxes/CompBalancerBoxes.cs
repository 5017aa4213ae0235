/*
 * Binds the boxes panel: info, heading and diamonds texts, a CompListDesign of boxes, and three
 * GameButtons for closing, for the background and for adding diamonds. Validate runs the base
 * check, then passes all seven references to AssertNotNull.
 */
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.box.boxes {
    public class CompBalancerBoxes : UIComp {
        [SerializeField] public LocalizeText TxtInfo;
        [SerializeField] public LocalizeText TxtHead;
        [SerializeField] public CompListDesign BoxList;
        [SerializeField] public GameButton BtnClose;
        /// <summary>
        /// Bg is typed as a GameButton rather than an image, so the background itself takes
        /// presses.
        /// </summary>
        [SerializeField] public GameButton Bg;
        [SerializeField] public LocalizeText TxtDiamonds;
        [SerializeField] public GameButton BtnPlusDiamonds;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(TxtInfo, "TxtInfo");
            AssertNotNull(TxtHead, "TxtHead");
            AssertNotNull(BoxList, "BoxList");
            AssertNotNull(BtnClose, "BtnClose");
            AssertNotNull(Bg, "Bg");
            AssertNotNull(TxtDiamonds, "TxtDiamonds");
            AssertNotNull(BtnPlusDiamonds, "BtnPlusDiamonds");
        }
    }
}
