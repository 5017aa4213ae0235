/*
 * References three prefabs for the mailbox states: none, single message view and message list. It
 * has no logic; Validate requires all three, so a missing prefab shows up at validation.
 */
using UIWidgets;
using UnityEngine;

namespace Brirerix.gui.comp.mailbox
{
    public class CompMailboxStates : UIComp
    {
        [SerializeField] public GameObject PrefabStateNone;
        [SerializeField] public GameObject PrefabStateMessageView;
        [SerializeField] public GameObject PrefabStateMessagesList;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(PrefabStateNone, nameof(PrefabStateNone));
            AssertNotNull(PrefabStateMessageView, nameof(PrefabStateMessageView));
            AssertNotNull(PrefabStateMessagesList, nameof(PrefabStateMessagesList));
        }
    }
}
