// Stands in for UnityEngine.UI.Text: a graphic that shows a text.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public virtual string text { get; set; } = "";
	}
}
