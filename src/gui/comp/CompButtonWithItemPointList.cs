/*
 * Holds the references for a button paired with a cost list and a LocalizeText. Validate runs the
 * base check, then passes Cost and Btn to AssertNotNull.
 */
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompButtonWithItemPointList : UIComp
    {
        [SerializeField] public LocalizeText Txt;
        [SerializeField] public CompSimpleList Cost;
        [SerializeField] public GameButton Btn;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Cost, "Cost");
            AssertNotNull(Btn, "Btn");
        }
    }
}
