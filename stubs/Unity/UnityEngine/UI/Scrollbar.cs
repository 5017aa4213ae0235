// Stands in for UnityEngine.UI.Scrollbar: the scrollbar of a scroll view.
namespace UnityEngine.UI
{
	public class Scrollbar : Selectable
	{
	}
}
