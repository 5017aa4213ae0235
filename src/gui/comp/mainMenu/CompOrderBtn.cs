/*
 * Holds a button and two prefab variants, one normal and one named for an award state; Validate
 * asserts all three.
 */
using UnityEngine;

namespace Brirerix.gui.comp.mainMenu
{
    public class CompOrderBtn : UIComp
    {
        [SerializeField] public GameObject PrefabNormal;
        [SerializeField] public GameObject PrefabInAward;
        [SerializeField] public GameButton Btn;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(PrefabNormal, nameof(PrefabNormal));
            AssertNotNull(PrefabInAward, nameof(PrefabInAward));
            AssertNotNull(Btn, nameof(Btn));
        }
    }
}
