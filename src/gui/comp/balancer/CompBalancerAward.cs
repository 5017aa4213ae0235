/*
 * Binds the award view: heading and description texts, an icon, a hero container object, a text
 * button and a close button. Validate passes its own six references to AssertNotNull and calls
 * base.Validate last.
 */
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.balancer {
    public class CompBalancerAward : UIComp
    {
        [SerializeField] public LocalizeText TxtHead;
        [SerializeField] public GameObject HeroContainer;
        [SerializeField] public LocalizeText Description;
        [SerializeField] public CompImage Icon;
        /// <summary>
        /// Btn is a TextGameButton, so its label is reached through GetText, while BtnClose is a
        /// plain GameButton with no text reference.
        /// </summary>
        [SerializeField] public TextGameButton Btn;
        [SerializeField] public GameButton BtnClose;

        public override void Validate()
        {
            AssertNotNull(TxtHead, "TxtHead");
            AssertNotNull(HeroContainer, "HeroContainer");
            AssertNotNull(Description, "Description");
            AssertNotNull(Icon, "Icon");
            AssertNotNull(Btn, "Btn");
            AssertNotNull(BtnClose, "BtnClose");
            base.Validate();
        }
    }
}
