/*
 * Holds the normal and accept prefabs for a buy slot; both are asserted.
 */
using UnityEngine;

namespace Brirerix.gui.comp.animal
{
    public class CompAnimalSlotBuy : UIComp
	{
        [SerializeField]
        public GameObject PrefabNormal;

        [SerializeField]
        public GameObject PrefabAccept;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(PrefabNormal, "PrefabNormal");
            AssertNotNull(PrefabAccept, "PrefabAccept");
        }

	}

}
