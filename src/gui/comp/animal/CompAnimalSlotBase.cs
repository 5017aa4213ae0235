/*
 * Base for animal slot views that carry an Animal object, which must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.animal
{
    public class CompAnimalSlotBase : UIComp
    {
        [SerializeField]
        public GameObject Animal;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(Animal, "Animal");
        }

        /// <summary>
        /// At Awake, the Image on Animal, if there is one, is disabled; the Animal object itself
        /// stays active.
        /// </summary>
        void Awake()
        {
            Image animalIcon = Animal.GetComponent<Image>();
            if (animalIcon != null)
            {
                animalIcon.enabled = false;
            }
        }
    }
}
