/*
 * Binds the collect state of the cards window: a back object, a button, a card prototype object
 * and a chest container. Validate runs the base check, then asserts all four, checking Back and
 * CardPrototype before Btn.
 */
using DG.Tweening;
using UnityEngine;

namespace Brirerix.gui.comp.box.collectCards {
    public class CompWindowCollectCards_StateCollect : UIComp
    {
        [SerializeField] public GameObject Back;
        [SerializeField] public GameButton Btn;
        [SerializeField] public GameObject CardPrototype;
        [SerializeField] public GameObject ChestContainer;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Back, "Back");
            AssertNotNull(CardPrototype, "CardPrototype");
            AssertNotNull(Btn, "Btn");
            AssertNotNull(ChestContainer, "ChestContainer");
        }
    }
}
