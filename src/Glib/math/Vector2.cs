/*
 * Mutable 2D float vector with public x and y components.
 */
namespace Glib.math
{
	public class Vector2
	{
		public float x;
		public float y;
	}
}
