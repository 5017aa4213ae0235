// Stands in for UnityEngine.UI.Image: a graphic that shows a sprite.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}
}
