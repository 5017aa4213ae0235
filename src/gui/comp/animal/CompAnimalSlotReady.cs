/*
 * Adds no fields; Validate only runs the base Animal check.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.animal
{
    public class CompAnimalSlotReady : CompAnimalSlotBase
	{
        public override void Validate()
        {
            base.Validate();
        }
	}
}
