/*
 * Object model that adds a box slot index, which defaults to -1.
 */
using Brirerix.objects;

namespace Brirerix.model.box
{
    public class BoxObjectModel : BrirerixObjectModel
    {
		public int BoxSlotIndex = -1;
	}
}
