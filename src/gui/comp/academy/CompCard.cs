/*
 * Holds the background, icon and name text of a card.
 */
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompCard : UIComp
    {

        [SerializeField]
        public CompImage Bg;

        [SerializeField]
        public CompImage Icon;

        [SerializeField]
        public LocalizeText TxtName;

        /// <summary>
        /// Only Bg and Icon are asserted; TxtName is not checked here.
        /// </summary>
        public override void Validate()
        {
            base.Validate();

            AssertNotNull(Bg, "Bg");
            AssertNotNull(Icon, "Icon");
        }
    }
}
