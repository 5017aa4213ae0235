/*
 * Holds a quest button and its notification container; Validate requires both references.
 */
using UnityEngine;

namespace Brirerix.gui.comp.mainMenu
{
    public class CompQuestButton : UIComp
    {
        [SerializeField] public GameButton Btn;
        [SerializeField] public GameObject NotifContainer;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Btn, nameof(Btn));
            AssertNotNull(NotifContainer, nameof(NotifContainer));
        }
    }
}
