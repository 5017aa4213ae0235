/*
 * Adds nothing to the animal slot base and keeps its behaviour.
 */
using UnityEngine.UI;

namespace Brirerix.gui.comp.animal
{
    public class CompAnimalSlotWait : CompAnimalSlotBase
	{
	}
}
