/*
 * Lists eight direction priorities, with TOP fixed at zero and the rest numbered consecutively.
 */
namespace Brirerix.gui.behaviours
{
	public enum DirectionPriority
	{
		TOP = 0,
		TOPLEFT,
		TOPRIGHT,
		SIDE1,
		SIDE2,
		DOWN,
		DOWNLEFT,
		DOWNRIGHT
	}
}
