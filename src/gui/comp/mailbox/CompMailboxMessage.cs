/*
 * Holds two prefab references for a mailbox message, one normal and one empty, and Validate
 * reports either one missing.
 */
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.mailbox
{
    public class CompMailboxMessage : UIComp
    {
        [SerializeField] public GameObject PrefabNormal;
        [SerializeField] public GameObject PrefabEmpty;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(PrefabNormal, nameof(PrefabNormal));
            AssertNotNull(PrefabEmpty, nameof(PrefabEmpty));
        }
    }
}
