/*
 * How a tree node toggle shows its state: by rotating or by changing sprite.
 */
namespace UIWidgets
{
	
	public enum NodeToggle
	{
		
		Rotate,
		
		ChangeSprite
	}
}
