/*
 * Pairs a button with a localized text for a resource bar; Validate requires both.
 */
using Brirerix.gui.comp;
using UnityEngine;

namespace Brirerix.gui.comp.mainMenu
{
    public class CompResourceShopBar : UIComp
    {
        [SerializeField] public GameButton Btn;
        [SerializeField] public LocalizeText Text;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Btn, nameof(Btn));
            AssertNotNull(Text, nameof(Text));
        }
    }
}
