/*
 * Box slot state codes 0 to 3. START_WORK and COMPLETE alias CRAFT_WAIT and CRAFT_COMPLETE, so
 * equal values can appear under different names.
 */
namespace Brirerix.model.box
{
	public class BoxSlotStates
    {
        public const int EMPTY = 0;
        public const int CRAFT_WAIT = 1;
        public const int CRAFT_WORK = 2;
        public const int CRAFT_COMPLETE = 3;
        public const int START_WORK = CRAFT_WAIT;
        public const int COMPLETE = CRAFT_COMPLETE;
    }
}
