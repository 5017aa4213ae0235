/*
 * Pairs a GameButton with a CanvasGroup. Validate runs the UIComp check, then passes both
 * references to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompBackgroound : UIComp{
        [SerializeField] public GameButton Btn;
        [SerializeField] public CanvasGroup CanvasGroup;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(Btn, "Btn");
            AssertNotNull(CanvasGroup, "CanvasGroup");
        }
    }
}
